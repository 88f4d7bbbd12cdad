/*
 * Classification records in the database named by AppSettings.Mdb are read, counted, inserted and
 * updated here, almost entirely through stored procedures run by Repository. Each method builds a
 * result marked successful up front and flips it to failed, with the exception message, only when
 * an OleDbException is caught. Other exception types are not caught. Parameter arrays are looked
 * up by procedure name and built and cached only when none is returned, and their values are set
 * before each call. Overloads that take a Repository run on the caller's connection, so Insert's
 * duplicate check and @@IDENTITY read share it. Update runs inside a transaction and, in Offline
 * mode, logs an OfflineChange through that same repository before committing.
 */
namespace LantaLor.DataAccessLayer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data.OleDb;
    using System.Windows.Forms;
    using LantaLor.BusinessObjects;
    using LantaLor.BusinessObjects.Contracts;
    using LantaLor.DataAccessLayer.Abstracts;
    using LantaLor.DataAccessLayer.Contracts;
    using LantaLor.DataAccessLayer.OleDb;
    using static LantaLor.DataAccessLayer.OleDb.Repository;

    /// <summary>
    ///   Classification DataAccessV1 implementation
    /// </summary>
    public class ClassificationDataAccessV1 : DataAccessV1<Classification, string>, IClassificationDataAccessV1
    {
        #region Public Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="ClassificationDataAccessV1"/> class.
        /// </summary>
        /// <param name="appSettings">The application settings.</param>
        public ClassificationDataAccessV1(AppSettings appSettings) : base(appSettings)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///   Selects all.
        /// </summary>
        /// <returns>
        ///   Returns all Classifications
        /// </returns>
        public override CollectionResult<Classification> SelectAll()
        {
            // Failure paths clear Data, so callers never get a partly filled list together with
            // IsSuccessful false.
            var result = new CollectionResult<Classification>
                {
                    Data = new Collection<Classification>(),
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };

            try
            {
                // The reader is disposed before the repository because of the nested using blocks,
                // so the connection stays open for the whole read loop.
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("Classifications_SelectAll"))
                    {
                        // An empty table is reported as a failure with "Record Not found", not as
                        // a successful empty list, so callers must read ReasonForFailure to tell
                        // it apart from a database error.
                        if (!dr.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dr.Read())
                            {
                                result.Data.Add(Classification.Create(dr));
                                // Pumping the Windows Forms message queue once per row keeps the
                                // UI responsive during long reads, but UI event handlers can run
                                // while this reader is still open.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException exception)
            {
                // Rows already added before the exception are discarded.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        ///   Inserts a classification
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="data">The data.</param>
        /// <returns>
        ///   Returns the insert result; the new id is set on the classification
        /// </returns>
        public virtual Result<int> Insert(Repository repository, Classification data)
        {
            // Data stays 0 on every path; the new id is returned through data.Id instead.
            var result = new Result<int>
                {
                    Data = 0,
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };

            // The parameter array is built only when the cache returns none for this procedure
            // name.
            var args = GetCachedParameters("Classifications_Insert") ??
                CacheParameters(
                    "Classifications_Insert",
                    CreateParameter("@Classification", OleDbType.VarChar, 30)
                    );

            args[0].Value = data.Name;

            try
            {
                // avoid duplicate classifications by always querying before inserting
                var exists = Exists(repository, data);
                // The existence check's IsSuccessful is ignored, and a failed check leaves Data
                // false, so the insert is still attempted. If the name exists, data.Id is left
                // unchanged and the result is still successful. Otherwise, when the procedure
                // reports more than zero affected rows, SELECT @@IDENTITY is run on the same
                // repository, because the Jet engine scopes that value to the connection. When
                // zero rows are affected, Id keeps its old value.
                if (!exists.Data)
                    data.Id = repository.ExecuteSP("Classifications_Insert", args) > 0 ? Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;
            }
            catch (OleDbException exception)
            {
                // On failure data.Id is left unchanged, because the assignment never completes.
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        ///   Exists classification
        /// </summary>
        /// <param name="data">classification</param>
        /// <returns>
        ///   Returns a boolean result indicating whether the
        ///   classification exists
        /// </returns>
        public virtual Result<bool> Exists(Classification data)
        {
            var result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Both Exists overloads use the same cache key and parameter shape, so whichever runs
            // first defines the cached array.
            var parameters = GetCachedParameters("Classifications_SelectCount") ??
                CacheParameters("Classifications_SelectCount",
                                CreateParameter("@Classification", OleDbType.VarChar, 30)
                                );

            //assign values to parameters
            parameters[0].Value = data.Name;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // The procedure's scalar count becomes a boolean, so a count of 2 yields true
                    // and 0 yields false.
                    result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Classifications_SelectCount", parameters)) > 0;
                }
            }
            catch (OleDbException exception)
            {
                // A failed check reads as "not found", which is why callers must also look at
                // IsSuccessful.
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exists classification
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="data">classification</param>
        /// <returns>
        /// Returns a boolean result indicating whether the
        /// classification exists
        /// </returns>
        public virtual Result<bool> Exists(Repository repository, Classification data)
        {
            // Unlike the overload above, this one neither opens nor disposes a connection, so it
            // runs inside whatever state, such as a transaction, the caller's repository is in.
            var result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            var parameters = GetCachedParameters("Classifications_SelectCount") ??
                CacheParameters("Classifications_SelectCount",
                                CreateParameter("@Classification", OleDbType.VarChar, 30)
                                );

            //assign values to parameters
            parameters[0].Value = data.Name;

            try
            {
                result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Classifications_SelectCount", parameters)) > 0;
            }
            catch (OleDbException exception)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        ///   Selects all.
        /// </summary>
        /// <param name="pagedSearchCriteria"> criteria for paged search .</param>
        /// <returns>
        ///   Returns all classifications
        /// </returns>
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

            // OLE DB parameters are bound by position, so PageSize must stay first and PageNumber
            // second to match the procedure.
            var args = GetCachedParameters("AttendeesClassification_SelectAll") ??
                CacheParameters(
                    "AttendeesClassification_SelectAll",
                    CreateParameter("@PageSize", OleDbType.Integer, 4),
                    CreateParameter("@PageNumber", OleDbType.Integer, 4)
                    );

            // This page size is provisional; it is written again after a -1 size has been
            // resolved.
            args[0].Value = pagedSearchCriteria.PageSize;
            args[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // The total is fetched first so that a page size of -1 can be turned into "all
                    // rows".
                    var totalRows = Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesClassification_SelectCount"));

                    // For example, PageSize -1 with 57 rows in total becomes 57, so a single page
                    // holds every row. The caller's criteria object is changed, so the caller sees
                    // the resolved size too.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRows;
                    args[0].Value = pagedSearchCriteria.PageSize;

                    using (var dr = repository.ExecuteSPReturnDR("AttendeesClassification_SelectAll", args))
                    {
                        if (!dr.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dr.Read())
                            {
                                result.Data.Add(Classification.Create(dr));
                                Application.DoEvents();
                            }
                        }
                    }

                    // PageSize and TotalRows are set only when no exception occurs; on failure
                    // TotalRows stays 0.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    // TotalRows counts the whole table, not the rows on this page.
                    result.TotalRows = totalRows;
                }
            }
            catch (OleDbException exception)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        ///   Selects the specified Classification.
        /// </summary>
        /// <param name="key">
        ///   The Classification name.
        /// </param>
        /// <returns>
        ///   Returns a Classification
        /// </returns>
        public override Result<Classification> Select(string key)
        {
            // Data starts as a blank Classification rather than null, so callers get an empty
            // object when the name is not found or the query fails.
            var result = new Result<Classification> { Data = new Classification(), IsSuccessful = true, ReasonForFailure = string.Empty };
            var args = GetCachedParameters("AttendeesClassification_Select") ??
                CacheParameters("AttendeesClassification_Select", CreateParameter("@Name", OleDbType.VarChar, 60));

            //Assign values to string parameters
            args[0].Value = key;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("AttendeesClassification_Select", args))
                    {
                        if (!dr.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first matching row is read; any further rows are ignored.
                            // It is built with CreateV1 rather than Create.
                            if (dr.Read())
                            {
                                result.Data = Classification.CreateV1(dr);
                            }
                        }
                    }
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks if tag name already exists in Classification table.
        /// </summary>
        /// <param name="sClassificationTag"> The tag name to be checked </param>
        /// <returns>
        /// Returns true if tag name already exists
        /// </returns>
        public virtual Result<bool> IsTagExists(string sClassificationTag)
        {
            // Data starts true and stays true if the query throws, so on a database error the tag
            // is reported as existing.
            var result = new Result<bool>
            {
                Data = true,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            // note that SQL statement contained here because there is no SP for checking the existence of a record by name.
            var sqlStatementString = "SELECT Classification FROM Classifications " + "WHERE [Classification] = '" + (sClassificationTag ?? string.Empty).Replace("'", "''") + "'; ";

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // The query is built by concatenation: a null tag becomes an empty string, and
                    // each single quote is doubled, so Men's is sent as 'Men''s'.
                    using (var dr = repository.ExecuteQueryReturnDR(sqlStatementString))
                    {
                        // Any matching row makes the result true; the column value itself is not
                        // read.
                        result.Data = (dr.HasRows);
                    }
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        ///   Updates the specified Classification.
        /// </summary>
        /// <param name="data">
        ///   The Classification.
        /// </param>
        /// <returns>
        ///   Returns string result.
        /// </returns>
        public override Result<string> Update(Classification data)
        {
            // Data stays null unless the update procedure returns a value.
            var result = new Result<string>
                {
                    Data = null,
                    IsSuccessful = true,
                    ReasonForFailure = string.Empty
                };

            // The order of these positional parameters is fixed: the new name is first and HdnName
            // second.
            var args = GetCachedParameters("AttendeesClassification_Update") ??
                CacheParameters(
                    "AttendeesClassification_Update",
                    CreateParameter("@Classification", OleDbType.VarChar, 60),
                    CreateParameter("@HdnName", OleDbType.VarChar, 60)
                    );

            //assign values to parameters
            args[0].Value = data.Name;
            args[1].Value = data.HdnName;

            // The using block sits outside try so that the catch can still roll back on the open
            // repository.
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSPV1("AttendeesClassification_Update", args);
                    // string.Equals is ordinal and case-sensitive, so only the exact text
                    // "Offline" enables change logging.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Passing the same repository makes the change-log write part of this
                            // transaction, so it is committed or rolled back together with the
                            // update.
                            offlineChangeDataAccess.Save(repository, new OfflineChange { TableName = "Classifications", ChangedId = data.Id, ChangeFlag = 1 });
                        }
                    }
                    
                    // The commit comes after both writes; if either throws an OleDbException,
                    // neither is kept.
                    repository.CommitTransaction();
                }
                catch (OleDbException exception)
                {
                    // The rollback discards both the update and any offline change record written
                    // in this transaction.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            // On failure Data remains null, because the assignment from ExecuteSPV1 did not
            // complete.
            return result;
        }

        #endregion
    }
}
