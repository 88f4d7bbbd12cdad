/*
 * Repeats the item-city read, tag check and write paths for attendee cities, calling the
 * AttendeesCity stored procedures and the CityAttendees table in place of the ItemsCity ones.
 * Failures come back through IsSuccessful and ReasonForFailure rather than as a thrown
 * OleDbException. Each call opens its own Repository, except SelectIdentityV1, which works on the
 * caller's. Writes run in a ReadCommitted transaction and, in "Offline" mode, record an
 * OfflineChange with TableName "CityAttendees" in that same transaction. For that reason InsertV1
 * reads the new identity through SelectIdentityV1 before it commits.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// City Data Access to work with City table.
    /// </summary>
    public partial class CityDataAccess
    {
        /// <summary>
        /// Select by key.
        /// </summary>
        /// <param name="key">Key for get the data record from City table.</param>
        /// <returns>The result data.</returns>
        public override Result<City> SelectV1(int key)
        {
            // Data starts as an empty City, so a missing key returns a non-null City with
            // IsSuccessful false and "Record Not found".
            Result<City> result = new Result<City>
            {
                Data = new City(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };
            // Cached under the procedure name; the key is written on every call, whether the array
            // is new or reused.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesCity_Select");
            if (oleDbParameters == null)
            {
                // Create and add the Id parameter of the AttendeesCity_Select stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 8) };
                Repository.CacheParameters("AttendeesCity_Select", oleDbParameters);
            }

            oleDbParameters[0].Value = key;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Opens its own repository, so this read runs outside any transaction a caller
                    // may have open.
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR("AttendeesCity_Select", oleDbParameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is mapped, with City.CreateV1, the same mapper
                            // the item-city select uses.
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
        /// Method for checking whether the city tag already exists.
        /// </summary>
        /// <param name="sCityTag">City Tag.</param>
        /// <param name="Id">City Id.</param>
        /// <returns>Returns if the city tag exists or not.</returns>
        public virtual Result<bool> IsTagExistsV1(string sCityTag, int Id)
        {
            // Data starts true and survives an OleDbException, so a failed check reads as an
            // existing tag with IsSuccessful false.
            Result<bool> result = new Result<bool> { Data = true, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Doubling single quotes keeps the tag inside the literal: D'Arcy becomes 'D''Arcy' in
            // the query.
            string escapedCityTag = sCityTag == null ? null : sCityTag.Replace("'", "''");
            var sqlStatement = "SELECT City FROM CityAttendees WHERE [City] = '" + escapedCityTag + "'; ";
            // For an existing attendee city (Id > 0) its own row is excluded, so keeping the same
            // name is not a clash; Id 12 appends "and ID <> 12".
            if (Id > 0)
            {
                sqlStatement = "SELECT City FROM CityAttendees WHERE [City] = '" + escapedCityTag + "' and ID <> " + Id + " ; ";
            }

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dataReader = repository.ExecuteQueryReturnDR(sqlStatement))
                    {
                        // The answer is only whether any row came back; no values are read.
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
        public override Result<int> InsertV1(City data)
        {
            Result<int> result = new Result<int>
            {
                Data = 0,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesCity_Insert");
            if (oleDbParameters == null)
            {
                // Create and add parameters of the AttendeesCity_Insert stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@City", OleDbType.VarChar, 60) };
                Repository.CacheParameters("AttendeesCity_Insert", oleDbParameters);
            }

            // Only the name is sent; the Id comes from the database and is read back after the
            // insert.
            oleDbParameters[0].Value = data.Name;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The insert, the identity read and the offline log share this transaction, so
                    // a rollback removes all of them.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The return is treated as a row count: with 0 rows inserted no identity is
                    // read, and data.Id keeps its prior value, which the offline log then records.
                    if (repository.ExecuteSP("AttendeesCity_Insert", oleDbParameters) > 0)
                    {
                        // Must run before CommitTransaction and on this repository so the identity
                        // lookup sees this insert.
                        result.Data = SelectIdentityV1(repository).Data;
                        data.Id = result.Data;
                    }
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Flag 0 here; UpdateV1 records 1 and DeleteV1 records 2, all under
                            // "CityAttendees".
                            dataAccess.Save(repository,
                                            new OfflineChange
                                            {
                                                TableName = "CityAttendees",
                                                ChangedId = data.Id,
                                                ChangeFlag = 0
                                            });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Rolls back the insert and any log row; data.Id may already hold the new
                    // identity if the failure came from saving the log entry.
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
        public override Result<int> SelectIdentityV1(Repository repository)
        {
            Result<int> result = new Result<int>
            {
                Data = 0,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };
            try
            {
                // Takes the caller's repository and leaves it open, so the identity is read on the
                // caller's connection and inside its transaction.
                object t = repository.ExecuteSPReturnScalar("AttendeesCity_SelectIdentity");
                // DBNull maps to 0, and a caught OleDbException also leaves 0, so a 0 here means
                // no identity was obtained.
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
        public override Result<int> UpdateV1(City data)
        {
            Result<int> result = new Result<int>
            {
                Data = 0,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesCity_Update");
            if (oleDbParameters == null)
            {
                // Create and add parameters of the AttendeesCity_Update stored procedure.
                oleDbParameters = new[]
                {
                    Repository.CreateParameter("@City", OleDbType.VarChar, 60), 
                    Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                };
                Repository.CacheParameters("AttendeesCity_Update", oleDbParameters);
            }

            oleDbParameters[0].Value = data.Name;
            oleDbParameters[1].Value = data.Id;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("AttendeesCity_Update", oleDbParameters);
                    // The same case-sensitive "Offline" test as the other writes; any other mode
                    // skips the change log.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            dataAccess.Save(repository,
                                            new OfflineChange
                                            {
                                                TableName = "CityAttendees",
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
        /// Method for delete the data record from City table by key.
        /// </summary>
        /// <param name="key">Key for delete the data record from City table.</param>
        /// <returns>The result data.</returns>
        public override Result<int> DeleteV1(int key)
        {
            Result<int> result = new Result<int> { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesCity_Delete");
            if (oleDbParameters == null)
            {
                // Create and add the Id parameter of the AttendeesCity_Delete stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key) };
                Repository.CacheParameters("AttendeesCity_Delete", oleDbParameters);
            }

            // Reassigned because the cached parameter was created holding the key from its first
            // call.
            oleDbParameters[0].Value = key;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The delete and the change log share one transaction; the log stores the key
                    // passed in, because the row is gone and no Id can be read back from it.
                    result.Data = repository.ExecuteSP("AttendeesCity_Delete", oleDbParameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            dataAccess.Save(repository,
                                            new OfflineChange
                                            {
                                                TableName = "CityAttendees",
                                                ChangedId = key,
                                                ChangeFlag = 2
                                            });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Undoes the delete and any log row before the provider's message is reported.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }
    }
}
