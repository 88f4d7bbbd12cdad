/*
 * Reads, counts, inserts, updates and deletes classification records through OleDb, using stored
 * procedures and a few inline SQL statements. Each public method returns a Result wrapper whose
 * IsSuccessful and ReasonForFailure report any OleDbException instead of throwing it. Methods that
 * take no Repository open their own from AppSettings.Mdb, while the overloads that take one run on
 * the caller's connection and transaction. Parameter arrays are looked up in a cache keyed by
 * procedure name and built on first use, so their values must be set again on every call. Writes
 * run in a ReadCommitted transaction, and in Offline mode they also record an OfflineChange before
 * committing.
 */
using System;
using System.Collections.ObjectModel;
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
    /// Works against two sets of procedures: the Classifications_* ones for plain inserts and
    /// existence checks, and the AttendeesClassification_* ones for paging, the V1 insert and
    /// update, and identity lookup.
    /// </summary>
    public class ClassificationDataAccess : DataAccess<Classification, int>,
                                          IClassificationDataAccess
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClassificationDataAccess"/> class.
        /// </summary>
        public ClassificationDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Builds a fresh Classification for each row returned by Classifications_SelectAll. An
        /// empty table counts as a failure with the reason "Record Not found", not as a successful
        /// empty result.
        /// </summary>
        public override CollectionResult<Classification> SelectAll()
        {
            // Starts out as a success, so only the no-rows branch or the catch block can turn it
            // into a failure.
            var result = new CollectionResult<Classification>
                {
                    Data = new Collection<Classification>(), 
                    IsSuccessful = true, 
                    ReasonForFailure = string.Empty
                };
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (
                        OleDbDataReader reader = repository.ExecuteSPReturnDR("Classifications_SelectAll"))
                    {
                        // Returns early from inside both using blocks, so the reader and the
                        // repository are still disposed.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Classification.Create(reader));
                            // Pumps the Windows message queue for each row, so the UI keeps
                            // responding while a large table loads.
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                // Clears any rows already read, so a failure never hands back part of the list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Adds the classification only if no row with the same name exists. On success the new
        /// autonumber is written back into data.Id, and result.Data stays 0.
        /// </summary>
        public override Result<int> Insert(Classification data)
        {
            var result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};
            // The cached array is shared by every call for this procedure, so its value is
            // overwritten below before each use.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Classifications_Insert");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@Classification",
                                                   OleDbType.VarChar, 30),
                    };
                Repository.CacheParameters("Classifications_Insert", parameters);
            }
            parameters[0].Value = data.Name;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The existence check runs on the same repository, so it takes part in this
                    // transaction. If the check fails it reports false, and the insert is still
                    // attempted.
                    if (!Exists(repository, data).Data)
                        data.Id = repository.ExecuteSP("Classifications_Insert", parameters) > 0 ? Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Undoes both the existence check and any insert, so no row is left
                    // half-written.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Does the same as the other Insert, but it opens no transaction and never commits or
        /// rolls back. The caller owns the repository and decides when to commit.
        /// </summary>
        public virtual Result<int> Insert(Repository repository, Classification data)
        {
            var result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};
            OleDbParameter[] parameters = Repository.GetCachedParameters("Classifications_Insert");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@Classification",
                                                   OleDbType.VarChar, 30),
                    };
                Repository.CacheParameters("Classifications_Insert", parameters);
            }
            parameters[0].Value = data.Name;
            try
            {
                // On an OleDbException the caller is told through the result, and the caller's
                // transaction is left open for the caller to roll back.
                if (!Exists(repository, data).Data)
                    data.Id = repository.ExecuteSP("Classifications_Insert", parameters) > 0 ? Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Opens its own repository and reports true when Classifications_SelectCount returns a
        /// count above zero for data.Name. For example, a count of 1 gives true and a count of 0
        /// gives false.
        /// </summary>
        public virtual Result<bool> Exists(Classification data)
        {
            var result = new Result<bool> {Data = false, IsSuccessful = true, ReasonForFailure = string.Empty};
            OleDbParameter[] parameters = Repository.GetCachedParameters("Classifications_SelectCount");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@Classification",
                                                   OleDbType.VarChar, 30),
                    };
                Repository.CacheParameters("Classifications_SelectCount", parameters);
            }
            parameters[0].Value = data.Name;
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Classifications_SelectCount", parameters)) > 0;
                }
            }
            catch (OleDbException ex)
            {
                // Sets Data to false explicitly, so a failed lookup is never mistaken for an
                // existing record.
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs the count on the caller's repository, so the result reflects any uncommitted rows
        /// in the caller's transaction.
        /// </summary>
        public virtual Result<bool> Exists(Repository repository, Classification data)
        {
            var result = new Result<bool> {Data = false, IsSuccessful = true, ReasonForFailure = string.Empty};
            OleDbParameter[] parameters = Repository.GetCachedParameters("Classifications_SelectCount");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@Classification",
                                                   OleDbType.VarChar, 30),
                    };
                Repository.CacheParameters("Classifications_SelectCount", parameters);
            }
            parameters[0].Value = data.Name;
            try
            {
                result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Classifications_SelectCount", parameters)) > 0;
            }
            catch (OleDbException ex)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads one page of classifications and also reports the total row count. A PageSize of -1
        /// means every row on a single page.
        /// </summary>
        public override PagedCollectionResult<Classification> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            var result = new PagedCollectionResult<Classification>
                {
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty,
                    PageNumber = pagedSearchCriteria.PageNumber,
                    PageSize = pagedSearchCriteria.PageSize,
                    TotalRows = 0
                };
            // OleDb binds procedure parameters by position, so PageSize has to stay first and
            // PageNumber second to match the procedure.
            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesClassification_SelectAll");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                        Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4)
                    };
                Repository.CacheParameters("AttendeesClassification_SelectAll", parameters);
            }
            parameters[0].Value = pagedSearchCriteria.PageSize;
            parameters[1].Value = pagedSearchCriteria.PageNumber;
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    int totalRows = Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesClassification_SelectCount"));
                    // Replaces the -1 sentinel with the total count. For example, with PageSize -1
                    // and 42 rows, PageSize becomes 42 and the whole table comes back. This also
                    // changes the caller's criteria object.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRows;
                    // Sets the parameter again because it was assigned before the -1 was replaced.
                    parameters[0].Value = pagedSearchCriteria.PageSize;
                    using (
                        OleDbDataReader reader = repository.ExecuteSPReturnDR("AttendeesClassification_SelectAll", parameters))
                    {
                        // An empty page counts as a failure, the same as in the unpaged SelectAll.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }
                        while (reader.Read())
                        {
                            result.Data.Add(Classification.Create(reader));
                            Application.DoEvents();
                        }
                    }
                    // Reports the page size that was actually used, so a requested -1 comes back
                    // as the real row count.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalRows;
                }
            }
            catch (OleDbException ex)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Checks by inline SQL whether a classification with exactly this name exists. A null name
        /// is searched for as an empty string.
        /// </summary>
        public virtual Result<bool> IsTagExists(string sClassificationTag)
        {
            // Starts with Data set to true, so when the query throws, Data is still true and
            // IsSuccessful is false. Callers should check IsSuccessful first.
            var result = new Result<bool> { Data = true, IsSuccessful = true, ReasonForFailure = string.Empty };
            var sSQL = "SELECT Classification FROM Classifications WHERE [Classification] = '" +
                       (sClassificationTag ?? string.Empty).Replace("'", "''") + "'; ";
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sSQL))
                    {
                        // Only checks whether any row came back; the count is not needed.
                        result.Data = reader.HasRows;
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
        /// Inserts through AttendeesClassification_Insert. The new id is returned in result.Data
        /// and also copied into data.Id. Unlike Insert, it does no duplicate check.
        /// </summary>
        public override Result<int> InsertV1(Classification data)
        {
            var result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};
            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesClassification_Insert");
            if (parameters == null)
            {
                parameters = new[]
                    {
                        Repository.CreateParameter("@Classification",
                                                   OleDbType.VarChar, 60),
                    };
                Repository.CacheParameters("AttendeesClassification_Insert", parameters);
            }
            parameters[0].Value = data.Name;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    if (repository.ExecuteSP("AttendeesClassification_Insert", parameters) > 0)
                    {
                        // Reads the identity on the same repository, inside the open transaction,
                        // so it picks up the row just inserted.
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }
                    // In Offline mode the insert is logged with ChangeFlag 0. The log is given the
                    // same repository before the commit, so it belongs to the same transaction as
                    // the insert.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            offlineChangeDataAccess.Save(repository,
                                                         new OfflineChange
                                                             {TableName = "Classifications", ChangedId = data.Id, ChangeFlag = 0});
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
        /// Reads the last generated id through AttendeesClassification_SelectIdentity. A DBNull
        /// result becomes 0, so callers cannot tell "no identity" apart from an id of 0.
        /// </summary>
        public override Result<int> SelectIdentity(Repository repository)
        {
            var result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};
            try
            {
                object value = repository.ExecuteSPReturnScalar("AttendeesClassification_SelectIdentity");
                result.Data = (value != DBNull.Value)
                                  ? Convert.ToInt32(value, CultureInfo.CurrentCulture)
                                  : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Renames the classification with the given Id. result.Data holds the number of rows the
        /// procedure reports as affected, so 0 means no row matched.
        /// </summary>
        public override Result<int> UpdateV1(Classification data)
        {
            var result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};
            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesClassification_Update");
            if (parameters == null)
            {
                // The order must stay name first, then Id, because OleDb binds these parameters by
                // position.
                parameters = new[]
                    {
                        Repository.CreateParameter("@Classification",
                                                   OleDbType.VarChar,
                                                   60),
                        Repository.CreateParameter("@Id",
                                                   OleDbType.Integer,
                                                   30)
                    };
                Repository.CacheParameters("AttendeesClassification_Update", parameters);
            }
            parameters[0].Value = data.Name;
            parameters[1].Value = data.Id;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("AttendeesClassification_Update", parameters);
                    // Offline mode logs the update with ChangeFlag 1, compared with 0 for an
                    // insert, on the same repository before the commit.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            offlineChangeDataAccess.Save(repository,
                                                         new OfflineChange
                                                         { TableName = "Classifications", ChangedId = data.Id, ChangeFlag = 1 });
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
        /// Deletes every row whose name matches exactly. It returns nothing, and a null name does
        /// nothing at all.
        /// </summary>
        public void Delete(string sClassificationName)
        {
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    if (sClassificationName != null)
                    {
                        var strSQL = string.Format("DELETE FROM Classifications WHERE Classification = '{0}' ",
                                                   sClassificationName.Replace("'", "''"));
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        repository.ExecuteQuery(strSQL);
                        repository.CommitTransaction();
                    }
                }
                catch (OleDbException)
                {
                    // Any OleDbException is swallowed after the rollback, so callers get no sign
                    // that the delete failed.
                    repository.RollbackTransaction();
                }
            }
        }
    }
}
