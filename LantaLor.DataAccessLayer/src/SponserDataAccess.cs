/*
 * Reads, pages, checks, inserts and deletes sponsor rows in the Mdb database through Repository.
 * Each method reports OleDb errors in a Result object rather than throwing them. Stored-procedure
 * calls reuse a parameter array cached per procedure name and set only its values on each call,
 * while the name check and the delete build quoted SQL text. InsertV1 opens a transaction,
 * inserts, fetches the new key by calling SelectIdentity on that same repository, and in Offline
 * mode logs the change in that transaction before committing.
 */
using System;
using System.Windows;
using System.Data;
using System.Data.OleDb;

namespace LantaLor.DataAccessLayer
{
    using LantaLor.BusinessObjects;
    using LantaLor.BusinessObjects.Contracts;
    using LantaLor.DataAccessLayer.Contracts;
    using LantaLor.DataAccessLayer.Abstracts;
    using LantaLor.DataAccessLayer.OleDb;

    public class SponserDataAccess : DataAccess<Sponser, int>, ISponserDataAccess
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appSettings">AppSettings</param>
        public SponserDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Method to Select All Sponsers
        /// </summary>
        /// <param name="pagedSearchCriteria">IPagedSearchCriteria</param>
        /// <returns>PagedCollectionResult<Sponser></returns>
        public override PagedCollectionResult<Sponser> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            // Starts as a success with zero rows; PageNumber and PageSize echo the request until
            // the queries succeed and PageSize and TotalRows are overwritten.
            PagedCollectionResult<Sponser> result = new PagedCollectionResult<Sponser> 
            { 
                IsSuccessful = true, 
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };

            // The array is built once per procedure name and cached, and later calls get it back
            // and only overwrite its values. Its order must match the procedure's parameters,
            // since OleDb binds by position.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesSponser_SelectAll");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                    Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4)
                };
                Repository.CacheParameters("AttendeesSponser_SelectAll", oleDbParameters);
            }
            oleDbParameters[0].Value = pagedSearchCriteria.PageSize;
            oleDbParameters[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                // One repository serves both the count query and the page query.
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    //SelectCount
                    int totalRows = Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesSponser_SelectCount"));
                    // A PageSize of -1 requests every row, so with 57 sponsors the size becomes 57
                    // and one page holds them all. The caller's criteria object is changed as
                    // well, which is why the parameter is set again and result.PageSize is later
                    // taken from it.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRows;
                    oleDbParameters[0].Value = pagedSearchCriteria.PageSize;

                    using (OleDbDataReader oleDbDataReader = repository.ExecuteSPReturnDR("AttendeesSponser_SelectAll", oleDbParameters))
                    {
                        // An empty page is reported as a failure even though the count succeeded;
                        // TotalRows is still filled in afterwards.
                        if (!oleDbDataReader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (oleDbDataReader.Read())
                            {
                                result.Data.Add(Sponser.CreateV1(oleDbDataReader));
                                // Lets pending window messages run between rows so the user
                                // interface keeps responding while a large page is read.
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }

                    // Reached only when both queries succeed. After an OleDbException the result
                    // keeps the requested PageSize and a TotalRows of 0.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalRows;
                }
            }
            catch (OleDbException ex)
            {
                // Only OleDbException is handled here. Any other exception, such as an
                // InvalidCastException from converting a DBNull count, reaches the caller.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Method to Check if Sponser exists by name
        /// </summary>
        /// <param name="sSponserTag">Sponsor Name</param>
        /// <returns>Result<bool></returns>
        public virtual Result<bool> IsTagExists(string sSponserTag)
        {
            // Data starts as true, so when the query throws, the caller sees IsSuccessful false
            // with Data still true and must check IsSuccessful first.
            Result<bool> result = new Result<bool> 
            { 
                IsSuccessful = true, 
                ReasonForFailure = string.Empty,
                Data = true 
            };

            // A null tag becomes an empty string and each single quote is doubled, so Art's Fund
            // is matched as 'Art''s Fund' inside the literal.
            string strSQL = "SELECT Sponsor FROM Sponsors WHERE [Sponsor] = '" + (sSponserTag ?? string.Empty).Replace("'", "''") + "'; ";
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader oleDbDataReader = repository.ExecuteQueryReturnDR(strSQL))
                    {
                        // Any matching row means the tag exists; no row is actually read.
                        result.Data = oleDbDataReader.HasRows;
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
        /// Method to Save Sponser
        /// </summary>
        /// <param name="data">Sponser</param>
        /// <returns>Result<int></returns>
        public override Result<int> InsertV1(Sponser data)
        {
            // Data stays 0 unless the insert affects a row and the identity is fetched.
            Result<int> result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesSponser_Insert");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@Sponsor", OleDbType.VarChar, 60)
                };
                Repository.CacheParameters("AttendeesSponser_Insert", oleDbParameters);
            }
            // Name is the only value sent; the key comes back from the database afterwards.
            oleDbParameters[0].Value = data.Name;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The insert, the identity read and the offline log all share this
                    // transaction, so the commit covers all three and each handled failure path
                    // rolls all three back.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (repository.ExecuteSP("AttendeesSponser_Insert", oleDbParameters) > 0)
                    {
                        // This repository is passed in so the identity query runs on the same
                        // connection that did the insert.
                        Result<int> identityResult = SelectIdentity(repository);
                        if (!identityResult.IsSuccessful)
                        {
                            // Rolls back before the early return; the using block still disposes
                            // the repository.
                            repository.RollbackTransaction();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = identityResult.ReasonForFailure;
                            return result;
                        }
                        result.Data = identityResult.Data;
                        // Writes the new key back into the caller's object, and the offline log
                        // entry uses this value.
                        data.Id = result.Data;
                    }

                    // The check is an exact, case-sensitive string match, so any other mode value
                    // skips the offline log.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Saved through the same repository, so the entry commits or rolls
                            // back with the insert. When no row was affected, data.Id keeps its
                            // incoming value and the entry records that value.
                            offlineChangeDataAccess.Save(repository,
                                new OfflineChange
                                {
                                    TableName = "Sponsors",
                                    ChangedId = data.Id,
                                    ChangeFlag = (int) Repository.ChangeFlag.A
                                }
                            );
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
        /// Method to Get Last Inserted Sponser Id
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <returns>Result<int></returns>
        public override Result<int> SelectIdentity(Repository repository)
        {
            // Opens no connection or transaction and uses the caller's repository as it stands.
            Result<int> result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            try
            {
                object scalarValue = repository.ExecuteSPReturnScalar("AttendeesSponser_SelectIdentity");
                // A DBNull scalar maps to 0 instead of throwing, and other values are converted
                // with the current culture.
                result.Data = (scalarValue != DBNull.Value) ? Convert.ToInt32(scalarValue, System.Globalization.CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Method to Delete a Sponser by Name
        /// </summary>
        /// <param name="sSponserName">key which is Sponser's Name</param>
        public void Delete(string sSponserName)
        {
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // A null name does nothing, and no transaction is started.
                    if (sSponserName != null)
                    {
                        // Quotes are doubled as in IsTagExists; every row whose Sponsor equals
                        // this exact name is deleted.
                        string strSQL = string.Format("DELETE FROM Sponsors WHERE Sponsor = '{0}' ", sSponserName.Replace("'", "''"));

                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        repository.ExecuteQuery(strSQL);
                        repository.CommitTransaction();
                    }
                }
                catch (OleDbException)
                {
                    // The exception is not rethrown and the method returns nothing, so a failed
                    // delete looks the same to the caller as a successful one.
                    repository.RollbackTransaction();
                }
            }
        }
    }
}
