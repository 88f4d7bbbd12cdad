/*
 * Reads and writes zip codes kept in two separate tables, one for items and one for attendees,
 * through named stored procedures on the database that AppSettings.Mdb points to. Each method
 * opens its own Repository, builds or reuses the cached parameter array for its procedure, and
 * wraps the outcome in a Result, CollectionResult or PagedCollectionResult. An OleDbException is
 * caught and its message returned in ReasonForFailure with IsSuccessful false, rather than thrown.
 * Writes run inside a read-committed transaction and, when AppSettings.Mode is "Offline", save an
 * OfflineChange through the same repository, so the log entry and the data change commit or roll
 * back together. Insert and InsertV1 read the new identity on that same repository before the
 * transaction commits.
 */
#region

using System;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Abstracts;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;

#endregion

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Methods without a suffix work on item zip codes and the V1 methods on attendee zip codes;
    /// the paged SelectAll serves both kinds, chosen by PageVal.
    /// </summary>
    public class ZipCodeDataAccess : DataAccess<ZipCode, int>, IZipCodeDataAccess
    {
        #region Constructors

        /// <summary>
        /// The methods read two settings from AppSettings: Mdb, passed to every Repository, and
        /// Mode, which decides whether writes also log an OfflineChange.
        /// </summary>
        public ZipCodeDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Get zip code list.
        /// </summary>
        public override CollectionResult<ZipCode> SelectAll()
        {
            // Starts as a success with an empty collection, so the failure paths below hand back
            // an emptied collection rather than null.
            var result = new CollectionResult<ZipCode>
                             {
                                 IsSuccessful = true,
                                 ReasonForFailure = string.Empty,
                                 Data = new System.Collections.ObjectModel.Collection<ZipCode>()
                             };

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dataReader = repository.ExecuteSPReturnDR("ZipCodes_SelectAll"))
                    {
                        // An empty result set is reported as a failure with the message "Record
                        // Not found", not as a successful empty list, so IsSuccessful false can
                        // mean either no rows or a database error.
                        if (!dataReader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dataReader.Read())
                            {
                                // ZipCode.Create builds one object from the reader's current row;
                                // this unpaged list uses Create, while the other reads use
                                // CreateV1.
                                result.Data.Add(ZipCode.Create(dataReader));
                                // Lets the Windows Forms message loop run between rows so the UI
                                // keeps responding during a long read; UI events can therefore run
                                // while the reader is still open.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                // Only OleDbException is caught; any other exception reaches the caller. Rows
                // already added before the failure are discarded.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Get paged zip code list.
        /// </summary>
        public override PagedCollectionResult<ZipCode> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            string storedProcedure = "";

            // PageSize is overwritten later with the resolved size, and TotalRows stays 0 unless
            // the count query succeeds.
            var result = new PagedCollectionResult<ZipCode>
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };

            // PageVal chooses the table: 1 reads item zip codes and 2 attendee zip codes, through
            // procedures that take the same two parameters.
            if (pagedSearchCriteria.PageVal == 1)
                storedProcedure = "ItemsZip_SelectAll";
            else if (pagedSearchCriteria.PageVal == 2)
                storedProcedure = "AttendeesZipCode_SelectAll";

            // The parameter array is cached under the procedure name and reused by later calls, so
            // the item and attendee procedures each keep their own array.
            var parameters =
                Repository.GetCachedParameters(storedProcedure);

            // A null return is treated as nothing cached yet; the array is then built in the order
            // the procedure expects, page size first, then page number.
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                                     Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4),
                                     
                                 };
                Repository.CacheParameters(storedProcedure, parameters);
            }

            // Values are set on every call because a cached array keeps whatever the previous call
            // assigned.
            parameters[0].Value = pagedSearchCriteria.PageSize;
            parameters[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // The count procedure also follows PageVal: 1 uses the item count and any
                    // other value the attendee count. Convert.ToInt32 turns the returned scalar
                    // into an int.
                    int totalRows = pagedSearchCriteria.PageVal == 1 ? Convert.ToInt32(repository.ExecuteSPReturnScalar("ItemsZip_SelectCount")) : Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesZipCode_SelectCount"));

                    // A PageSize of -1 means all rows on one page: with 250 rows it becomes 250.
                    // This writes into the caller's pagedSearchCriteria, so the caller sees the
                    // resolved size afterwards.
                    pagedSearchCriteria.PageSize =
                        pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRows;
                    // The page size parameter was set before the row count was known, so it is set
                    // again to pass the resolved value.
                    parameters[0].Value = pagedSearchCriteria.PageSize;

                    using (var dataReader = repository.ExecuteSPReturnDR(storedProcedure, parameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dataReader.Read())
                            {
                                // Paged rows are built with CreateV1, the same builder Select and
                                // SelectV1 use.
                                result.Data.Add(ZipCode.CreateV1(dataReader));
                                Application.DoEvents();
                            }
                        }
                    }
                    // Reached only when no OleDbException occurs, so after a failure TotalRows
                    // stays 0 and PageSize keeps the requested value, which may be -1.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalRows;
                }
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Select item zip code.
        /// </summary>
        public override Result<ZipCode> Select(int key)
        {
            // Data starts as a new ZipCode, so a missing record comes back as an empty object with
            // IsSuccessful false rather than as null.
            var result = new Result<ZipCode>
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                Data = new ZipCode()
            };

            // Same caching pattern as the paged read: the single @Id parameter is built once and
            // its value replaced on each call.
            var parameters =
                Repository.GetCachedParameters("ItemsZip_Select");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 8)
                                 };
                Repository.CacheParameters("ItemsZip_Select", parameters);
            }

            parameters[0].Value = key;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dataReader = repository.ExecuteSPReturnDR("ItemsZip_Select", parameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read; any further rows are ignored.
                            if (dataReader.Read())
                            {
                                result.Data = ZipCode.CreateV1(dataReader);
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Checks whether the item zip code exists.
        /// </summary>
        public virtual Result<bool> IsTagExists(string sZipCodeTag, int Id)
        {
            // Data starts true and is replaced only after the query runs, so when the query throws
            // an OleDbException the result reads as existing, with IsSuccessful false.
            var result = new Result<bool> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = true };

            // The tag goes into the SQL text itself after EscapeSqlLiteral doubles its single
            // quotes, so a'b is sent as 'a''b'.
            string sqlStatement = "SELECT Zip FROM Items " +
                "WHERE [Zip] = '" + EscapeSqlLiteral(sZipCodeTag) + "'; ";

            // With Id 7 the query adds "and ItemID <> 7", so the record being edited is not
            // counted as a duplicate of itself; an Id of 0 or less checks every row.
            if (Id > 0)
            {
                // exclude the selected Id
                sqlStatement = "SELECT Zip FROM Items " +
                              "WHERE [Zip] = '" + EscapeSqlLiteral(sZipCodeTag) + "' " +
                              "and ItemID <> " + Id + " ; ";
            }

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (System.Data.OleDb.OleDbDataReader dataReader = repository.ExecuteQueryReturnDR(sqlStatement))
                    {
                        // Only whether any row came back matters; no row is read.
                        result.Data = dataReader.HasRows;
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// insert item zip code.
        /// </summary>
        public override Result<int> Insert(ZipCode data)
        {
            // Data stays 0 when the insert affects no rows or the failure path runs.
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            var parameters =
              Repository.GetCachedParameters("ItemsZip_Insert");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Zip", OleDbType.VarChar, 60)
                                 };
                Repository.CacheParameters("ItemsZip_Insert", parameters);
            }

            // The zip text is taken from the object's Name and sent as @Zip.
            parameters[0].Value = data.Name;

            // The using sits outside the try so the repository is still open when
            // RollbackTransaction runs in the catch.
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The insert, the identity read and the offline log entry all share this one
                    // transaction.
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    // ExecuteSP returns the number of affected rows; only a positive count leads
                    // to the identity lookup, which runs on the same repository so it sees the row
                    // just inserted. The new Id is then written back onto the caller's ZipCode.
                    if (repository.ExecuteSP("ItemsZip_Insert", parameters) > 0)
                    {
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }
                    #region
                    // The offline entry is saved through the same repository, so a rollback
                    // removes it together with the insert. It is saved even when the insert
                    // affected no rows, using whatever Id data already held.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var OfflineDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            OfflineDataAccess.Save(repository, new OfflineChange { TableName = "Items", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Created });
                        }
                    }
                     #endregion
                    // Commits only after both the insert and any offline entry have succeeded.
                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException exception)
                {
                    // Undoes the insert and any offline entry written before the exception.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the last identity through ItemsZip_SelectIdentity on the caller's repository
        /// without opening a connection of its own, so it has to run on the repository that did the
        /// insert. DBNull gives 0. A failure is reported in the result, but Insert takes only Data,
        /// so there it simply shows as Id 0.
        /// </summary>
        public override Result<int> SelectIdentity(Repository repository)
        {
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            try
            {
                object item = repository.ExecuteSPReturnScalar("ItemsZip_SelectIdentity");
                result.Data = item != DBNull.Value ? Convert.ToInt32(item, CultureInfo.CurrentCulture) : 0;
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// update item zip code.
        /// </summary>
        public override Result<int> Update(ZipCode data)
        {
            // Data receives the affected-row count from ExecuteSP; 0 means no row matched the Id.
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            var parameters =
              Repository.GetCachedParameters("ItemsZip_Update");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Zip", OleDbType.VarChar, 60),
                                     Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                 };
                Repository.CacheParameters("ItemsZip_Update", parameters);
            }

            // Values are assigned in the cached array's order, @Zip then @Id.
            parameters[0].Value = data.Name;
            parameters[1].Value = data.Id;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    result.Data = repository.ExecuteSP("ItemsZip_Update", parameters);

                    // Logged against the "Items" table as Modified, inside the same transaction as
                    // the update.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var OfflineDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            OfflineDataAccess.Save(repository, new OfflineChange { TableName = "Items", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Modified });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException exception)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// delete item zip code.
        /// </summary>
        public override Result<int> Delete(int key)
        {
            // Data receives the number of rows the delete affected.
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            var parameters =
              Repository.GetCachedParameters("ItemsZip_Delete");

            if (parameters == null)
            {
                // On first use the parameter is also created with the key as its value; the
                // assignment below runs on every call anyway, because the cached array is reused.
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key)
                                 };
                Repository.CacheParameters("ItemsZip_Delete", parameters);
            }

            parameters[0].Value = key;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    result.Data = repository.ExecuteSP("ItemsZip_Delete", parameters);

                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var OfflineDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The deleted key itself is logged, since there is no ZipCode object
                            // here to take an Id from.
                            OfflineDataAccess.Save(repository, new OfflineChange { TableName = "Items", ChangedId = key, ChangeFlag = (int)ChangeFlag.Deleted });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException exception)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }

            }

            return result;
        }

        /// <summary>
        /// Select attendee zip code.
        /// </summary>
        public override Result<ZipCode> SelectV1(int key)
        {
            // Same flow as Select, against the attendee procedure; a missing record gives an empty
            // ZipCode with IsSuccessful false.
            var result = new Result<ZipCode>
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                Data = new ZipCode()
            };

            var parameters =
                Repository.GetCachedParameters("AttendeesZipCode_Select");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 8)
                                 };
                Repository.CacheParameters("AttendeesZipCode_Select", parameters);
            }

            parameters[0].Value = key;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dataReader = repository.ExecuteSPReturnDR("AttendeesZipCode_Select", parameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            if (dataReader.Read())
                            {
                                // Only the first row is used, built with CreateV1.
                                result.Data = ZipCode.CreateV1(dataReader);
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Checks whether the attendee zip code exists.
        /// </summary>
        public virtual Result<bool> IsTagExistsV1(string sZipCodeTag, int Id)
        {
            // As in IsTagExists, Data starts true, so a failed query reads as the tag existing.
            var result = new Result<bool> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = true };

            // Checks the ZipAttendees table; the exclusion below compares against its ID column
            // instead of ItemID.
            string sqlStatement = "SELECT Zip FROM ZipAttendees " +
                "WHERE [Zip] = '" + EscapeSqlLiteral(sZipCodeTag) + "'; ";

            if (Id > 0)
            {
                // exclude the selected Id
                sqlStatement = "SELECT Zip FROM ZipAttendees " +
                              "WHERE [Zip] = '" + EscapeSqlLiteral(sZipCodeTag) + "' " +
                              "and ID <> " + Id + " ; ";
            }

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (System.Data.OleDb.OleDbDataReader dataReader = repository.ExecuteQueryReturnDR(sqlStatement))
                    {
                        result.Data = dataReader.HasRows;
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// insert attendee zip code.
        /// </summary>
        public override Result<int> InsertV1(ZipCode data)
        {
            // Mirrors Insert for attendee zip codes; Data stays 0 when nothing was inserted.
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            var parameters =
              Repository.GetCachedParameters("AttendeesZipCode_Insert");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Zip", OleDbType.VarChar, 60)
                                 };
                Repository.CacheParameters("AttendeesZipCode_Insert", parameters);
            }

            parameters[0].Value = data.Name;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    // A positive affected-row count triggers the identity read on this same
                    // repository, and the Id is copied onto the caller's object.
                    if (repository.ExecuteSP("AttendeesZipCode_Insert", parameters) > 0)
                    {
                        result.Data = SelectIdentityV1(repository).Data;
                        data.Id = result.Data;
                    }
                    #region
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var OfflineDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Attendee zip code changes are logged under the table name
                            // "Customers", not "Items".
                            OfflineDataAccess.Save(repository, new OfflineChange { TableName = "Customers", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Created });
                        }
                    }
                     #endregion
                    // Commits only after the insert and any offline entry have succeeded.
                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException exception)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the last attendee identity on the caller's repository, so it must share the
        /// repository of the insert; DBNull gives 0 and a failure shows as Id 0 to InsertV1.
        /// </summary>
        public override Result<int> SelectIdentityV1(Repository repository)
        {
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            try
            {
                object item = repository.ExecuteSPReturnScalar("AttendeesZipCode_SelectIdentity");
                result.Data = item != DBNull.Value ? Convert.ToInt32(item, CultureInfo.CurrentCulture) : 0;
            }
            catch (System.Data.OleDb.OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// update attendee zip code.
        /// </summary>
        public override Result<int> UpdateV1(ZipCode data)
        {
            // Data receives the affected-row count; 0 means no attendee zip code matched the Id.
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            var parameters =
              Repository.GetCachedParameters("AttendeesZipCode_Update");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Zip", OleDbType.VarChar, 60),
                                     Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                 };
                Repository.CacheParameters("AttendeesZipCode_Update", parameters);
            }

            parameters[0].Value = data.Name;
            parameters[1].Value = data.Id;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    result.Data = repository.ExecuteSP("AttendeesZipCode_Update", parameters);

                    // Logged as Modified under "Customers" in the same transaction as the update.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var OfflineDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            OfflineDataAccess.Save(repository, new OfflineChange { TableName = "Customers", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Modified });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException exception)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// delete attendee zip code.
        /// </summary>
        public override Result<int> DeleteV1(int key)
        {
            // Data receives the number of attendee rows deleted.
            var result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            var parameters =
              Repository.GetCachedParameters("AttendeesZipCode_Delete");

            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key)
                                 };
                Repository.CacheParameters("AttendeesZipCode_Delete", parameters);
            }

            // Set on every call because the cached array keeps the previous key.
            parameters[0].Value = key;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    result.Data = repository.ExecuteSP("AttendeesZipCode_Delete", parameters);

                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var OfflineDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Logged as Deleted under "Customers" with the key, inside the same
                            // transaction.
                            OfflineDataAccess.Save(repository, new OfflineChange { TableName = "Customers", ChangedId = key, ChangeFlag = (int)ChangeFlag.Deleted });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException exception)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }

            }

            return result;
        }

        /// <summary>
        /// Null becomes an empty string, so a null tag is compared against an empty value; each
        /// single quote is doubled so it stays inside the quoted literal, turning a'b into a''b.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        #endregion
    }
}
