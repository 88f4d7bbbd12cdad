using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.OleDb;
using System.Windows.Forms;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Common;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Represents the ADO.NET  implementation of the data access for State
    /// </summary>

    public class StateDataAccess : DataAccess<State, int>, Contracts.IStateDataAccess
    {
        #region Constructor
        /// <summary>
        /// Initializes the <see cref="StateDataAccess"/> with the given <see cref="AppSettings"/>
        /// </summary>
        /// <param name="appSettings">Is the appSettings of type <see cref="AppSettings"/></param>
        public StateDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }
        #endregion

        #region Base Methods

        /// <summary>
        /// Selects all the State
        /// </summary>
        /// <returns>Collection Result holding the <see cref="State"/></returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override CollectionResult<State> SelectAll()
        {
            var result = new CollectionResult<State>
            {
                Data = new System.Collections.ObjectModel.Collection<State>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };

            try
            {
                using (var repository = new Repository(this.AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("States_SelectAll"))
                    {
                        // No rows is reported as a failure with "Record Not found", not as a
                        // successful empty list, so callers must check IsSuccessful before
                        // treating the list as a real error.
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
                                result.Data.Add(State.Create(dr));
                                // This lets the form handle pending window messages between rows,
                                // so a long read does not freeze the UI thread.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                // Any rows read before the exception are dropped, so a failed call always returns
                // an empty list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Selects the State by the Id
        /// </summary>
        /// <param name="key">Is an integer that represents the id of <see cref="State"/> to be fetched</param>
        /// <returns>Result holding the <see cref="State"/></returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<State> Select(int key)
        {
            var result = new Result<State> { Data = new State(), IsSuccessful = true, ReasonForFailure = string.Empty };
            // The parameter array is cached and shared by every call to this procedure, so its
            // Value is overwritten on each call rather than a new array being built.
            var parameters = Repository.GetCachedParameters("ItemsZipCode_Select");
            if (parameters == null)
            {
                parameters = new OleDbParameter[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 8) };
                Repository.CacheParameters("ItemsZipCode_Select", parameters);
            }
            // The value is assigned after the cache lookup so that both a new array and a reused
            // cached array carry this call's key.
            parameters[0].Value = key;
            try
            {
                //Executing the Stored Procedure
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("ItemsZipCode_Select", parameters))
                    {
                        // An unknown id leaves Data as a new empty State and sets IsSuccessful to
                        // false, so callers must not rely on Data alone.
                        if (!dr.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read; if more rows share the id, the rest are
                            // ignored.
                            if (dr.Read())
                            {
                                result.Data = State.CreateV1(dr);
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
        /// Inserts the given <see cref="State"/> in to the State table
        /// </summary>
        /// <param name="data">Is a <see cref="State"/> which is to be stored in the table</param>
        /// <returns>Result holding the Id of the inserted <see cref="State"/></returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<int> Insert(State data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Fetching the Parameter cache for the executing stored procedure(else create Parameters and cache them)
            var parameters = Repository.GetCachedParameters("ItemsZipCode_Insert");
            if (parameters == null)
            {
                parameters = new OleDbParameter[] { Repository.CreateParameter("@State", OleDbType.VarChar, 60) };
                Repository.CacheParameters("ItemsZipCode_Insert", parameters);
            }

            // Only the name is sent; the database assigns the id, which is read back after the
            // insert.
            parameters[0].Value = data.Name;

            using (Repository repository = new Repository(this.AppSettings.Mdb))
            {
                // Begin, execute, offline log and commit all run in one try block, so an
                // OleDbException at any step rolls back everything done on this connection.
                try
                {
                    //Beginning the Transaction
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the Stored Procedure, if success fetch the inserted Id
                    if (repository.ExecuteSP("ItemsZipCode_Insert", parameters) > 0)
                    {
                        // The identity is read on the same repository and inside the same
                        // transaction, so the id comes from the connection that just inserted the
                        // row.
                        result.Data = this.SelectIdentity(repository).Data;
                        // The new id is written back to the caller's object only when a row was
                        // inserted; otherwise data.Id keeps the value it came in with, and the
                        // offline record below uses that value.
                        data.Id = result.Data;
                    }

                    //= Insert Offline Changes If Mode = Offline
                    if (this.AppSettings.Mode.Equals("Offline"))
                    {
                        // The offline change is saved through the same repository, so it is
                        // committed or rolled back together with the State row, and the sync log
                        // never records a change that did not persist.
                        using (var oDataAccess = new OfflineChangeDataAccess(this.AppSettings))
                        {
                            // ChangeFlag 0 marks an insert; Update uses 1 and Delete uses 2.
                            oDataAccess.Save(repository, new OfflineChange
                            {
                                TableName = "Items",
                                ChangedId = data.Id,
                                ChangeFlag = 0
                            });
                        }
                    }

                    //Comitting the transaction
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Only OleDbException is caught here; any other exception type leaves this
                    // method before the rollback and reaches the caller.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Method to check if State Name Already Exists
        /// </summary>
        /// <param name="sStateTag">Is the State name to look for</param>
        /// <param name="Id">Is the Id of the State to leave out of the check, when greater than zero</param>
        /// <returns>Result holding whether the State name exists</returns>
        public virtual Result<bool> IsTagExistsV1(string sStateTag, int Id)
        {
            // Data starts as true, so if the query fails the name is reported as already existing
            // along with IsSuccessful false.
            var result = new Result<bool> { Data = true, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Each single quote is doubled so the name stays inside the SQL string literal; for
            // example O'Neil becomes O''Neil. A null name is searched as an empty string.
            string sSafeTag = (sStateTag ?? string.Empty).Replace("'", "''");
            string sQuery = "SELECT State FROM StateItems WHERE [State] = '" + sSafeTag + "'; ";
            // An Id greater than zero excludes that row, so a State being renamed does not clash
            // with its own current name. Zero or a negative Id checks every row.
            if (Id > 0)
            {
                sQuery = "SELECT State FROM StateItems WHERE [State] = '" + sSafeTag + "' and ID <> " + Id + " ; ";
            }
            try
            {
                //Executing the query
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteQueryReturnDR(sQuery))
                    {
                        // Only whether any row matched is used; the selected column values are
                        // never read.
                        result.Data = dr.HasRows;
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
        /// Selects the Latest inserted Id
        /// </summary>
        /// <param name="repository">Is the Connection repository for executing return latest inserted id value</param>      
        /// <returns>Result hold the Id</returns> 
        /// <exception cref="OleDbException">Thrown when a DataAccess exception occurs</exception>
        public override Result<int> SelectIdentity(Repository repository)
        {

            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                var id = repository.ExecuteSPReturnScalar("ItemsZipCode_SelectIdentity");
                // A DBNull identity becomes 0, which callers see as "no id", even though
                // IsSuccessful stays true.
                result.Data = id != DBNull.Value ? Convert.ToInt32(id, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Updates the given <see cref="State"/> in to the State table
        /// </summary>
        /// <param name="data">Is a <see cref="State"/> which is to be stored in the table</param>
        /// <returns>Result holding the number of rows affected</returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<int> Update(State data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Fetching the Parameter cache for the executing stored procedure(else create Parameters and cache them)
            var parameters = Repository.GetCachedParameters("ItemsZipCode_Update");
            if (parameters == null)
            {
                // Parameters are matched by position, so the order must stay name first, then Id.
                parameters = new OleDbParameter[] { Repository.CreateParameter("@State", OleDbType.VarChar, 60),
                                                    Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                                    };
                Repository.CacheParameters("ItemsZipCode_Update", parameters);
            }
            parameters[0].Value = data.Name;
            // The id chooses which row is updated; if no row has this id, Data is 0 and
            // IsSuccessful stays true.
            parameters[1].Value = data.Id;
            using (Repository repository = new Repository(this.AppSettings.Mdb))
            {
                try
                {
                    //Beging Transaction
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the Stored Procedure
                    result.Data = repository.ExecuteSP("ItemsZipCode_Update", parameters);

                    //= Insert Offline Changes If Mode = Offline
                    if (this.AppSettings.Mode.Equals("Offline"))
                    {
                        using (var oDataAccess = new OfflineChangeDataAccess(this.AppSettings))
                        {
                            // ChangeFlag 1 marks an update. It is logged even when no row was
                            // affected, because the row count is not checked before logging.
                            oDataAccess.Save(repository, new OfflineChange
                            {
                                TableName = "Items",
                                ChangedId = data.Id,
                                ChangeFlag = 1// Update
                            });
                        }
                    }

                    //Comitting the transaction
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    //If any exception during the saving process occurs
                    //the transaction is rolled back and the message is set
                    //in the result
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the State based on the selected Id
        /// </summary>
        /// <param name="key">Is an Int value that represents the Id of <see cref="State"/> to be deleted</param>
        /// <returns>Result holding the number of records affected</returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<int> Delete(int key)
        {
            var result = new Result<int> { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };
            var parameters = Repository.GetCachedParameters("ItemsZipCode_Delete");
            if (parameters == null)
            {
                parameters = new OleDbParameter[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key) };
                Repository.CacheParameters("ItemsZipCode_Delete", parameters);
            }
            // The value is set on every call because a cached array may still hold the key from an
            // earlier call.
            parameters[0].Value = key;
            using (Repository repository = new Repository(this.AppSettings.Mdb))
            {
                try
                {
                    //Beginning the Transaction
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the stored procedure
                    result.Data = repository.ExecuteSP("ItemsZipCode_Delete", parameters);

                    //= Insert Offline Changes If Mode = Offline
                    if (this.AppSettings.Mode.Equals("Offline"))
                    {
                        using (var oDataAccess = new OfflineChangeDataAccess(this.AppSettings))
                        {
                            // The key itself is logged, since no State object exists for a delete;
                            // ChangeFlag 2 marks a delete.
                            oDataAccess.Save(repository, new OfflineChange
                            {
                                TableName = "Items",
                                ChangedId = key,
                                ChangeFlag = 2// Delete
                            });
                        }
                    }

                    //Commiting the transaction
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    //If any exception during the saving process occurs
                    //the transaction is rolled back and the message is set
                    //in the result
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }
        /// <summary>
        /// Selects a page of the State
        /// </summary>
        /// <returns>Paged Collection Result holding the <see cref="State"/></returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override PagedCollectionResult<State> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            string sSp = "";
            var result = new PagedCollectionResult<State> { IsSuccessful = true, ReasonForFailure = string.Empty };
            result.PageNumber = pagedSearchCriteria.PageNumber;
            result.PageSize = pagedSearchCriteria.PageSize;
            result.TotalRows = 0;
            // PageVal chooses the table: 1 pages item states and 2 pages attendee states. The
            // matching count procedure is chosen the same way below.
            if (pagedSearchCriteria.PageVal == 1)
                sSp = "ItemsZipCode_SelectAll";
            else if (pagedSearchCriteria.PageVal == 2)
                sSp = "AttendeesState_SelectAll";
            var parameters = Repository.GetCachedParameters(sSp);
            if (parameters == null)
            {
                parameters = new OleDbParameter[]{Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                                               Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4)};
                Repository.CacheParameters(sSp, parameters);
            }
            // These values are set before the connection opens; the page size is set again below
            // once the total row count is known.
            parameters[0].Value = pagedSearchCriteria.PageSize;
            parameters[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The total is counted before the page is read so that a page size of -1 can
                    // be replaced by the full row count.
                    int iTotalRows = 0;
                    if (pagedSearchCriteria.PageVal == 1)
                        iTotalRows = Convert.ToInt32(repository.ExecuteSPReturnScalar("ItemsZipCode_SelectCount"));
                    else
                        iTotalRows = Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesState_SelectCount"));
                    // A page size of -1 means all rows; for example, with 57 rows the page size
                    // becomes 57 and page 1 holds every row. This also changes the caller's
                    // criteria object.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : iTotalRows;
                    // The parameter is reassigned because it still holds the -1 placed there
                    // before the count was known.
                    parameters[0].Value = pagedSearchCriteria.PageSize;
                    using (var dr = repository.ExecuteSPReturnDR(sSp, parameters))
                    {
                        // An empty page, such as a page number past the last page, is reported as
                        // a failure with "Record Not found".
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
                                result.Data.Add(State.CreateV1(dr));
                                Application.DoEvents();
                            }
                        }
                    }
                    // PageSize is set again after the read so the result shows the expanded size
                    // when -1 was requested.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    // TotalRows is the full count for the chosen table, not the number of rows on
                    // this page.
                    result.TotalRows = iTotalRows;
                }
            }
            catch (OleDbException ex)
            {
                // Only Data is cleared on error; PageNumber and PageSize keep the requested values
                // and TotalRows stays 0.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Selects the State by the Id
        /// </summary>
        /// <param name="key">Is an integer that represents the id of <see cref="State"/> to be fetched</param>
        /// <returns>Result holding the <see cref="State"/></returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<State> SelectV1(int key)
        {
            // This mirrors Select, but it reads from the attendee state procedure rather than the
            // item one.
            var result = new Result<State> { Data = new State(), IsSuccessful = true, ReasonForFailure = string.Empty };
            var parameters = Repository.GetCachedParameters("AttendeesState_Select");
            if (parameters == null)
            {
                parameters = new OleDbParameter[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 8) };
                Repository.CacheParameters("AttendeesState_Select", parameters);
            }
            parameters[0].Value = key;
            try
            {
                //Executing the Stored Procedure
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("AttendeesState_Select", parameters))
                    {
                        if (!dr.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            if (dr.Read())
                            {
                                result.Data = State.CreateV1(dr);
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
        /// Method to check if State Name Already Exists
        /// </summary>
        /// <param name="sStateTag">Is the State name to look for</param>
        /// <param name="Id">Is the Id of the State to leave out of the check, when greater than zero</param>
        /// <returns>Result holding whether the State name exists</returns>
        public virtual Result<bool> IsTagExists(string sStateTag, int Id)
        {
            // As in IsTagExistsV1, Data defaults to true, so an error makes the name look taken.
            var result = new Result<bool> { Data = true, IsSuccessful = true, ReasonForFailure = string.Empty };
            string sSafeTag = (sStateTag ?? string.Empty).Replace("'", "''");
            // This checks the attendee state table, while IsTagExistsV1 checks the item state
            // table.
            string sQuery = "SELECT State FROM StateAttendees WHERE [State] = '" + sSafeTag + "'; ";
            if (Id > 0)
            {
                sQuery = "SELECT State FROM StateAttendees WHERE [State] = '" + sSafeTag + "' and ID <> " + Id + " ; ";
            }
            try
            {
                //Executing the query
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteQueryReturnDR(sQuery))
                    {
                        result.Data = dr.HasRows;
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
        /// Inserts the given <see cref="State"/> in to the State table
        /// </summary>
        /// <param name="data">Is a <see cref="State"/> which is to be stored in the table</param>
        /// <returns>Result holding the Id of the inserted <see cref="State"/></returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<int> InsertV1(State data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Fetching the Parameter cache for the executing stored procedure(else create Parameters and cache them)
            var parameters = Repository.GetCachedParameters("AttendeesState_Insert");
            if (parameters == null)
            {
                parameters = new OleDbParameter[] { Repository.CreateParameter("@State", OleDbType.VarChar, 60) };
                Repository.CacheParameters("AttendeesState_Insert", parameters);
            }

            parameters[0].Value = data.Name;

            using (Repository repository = new Repository(this.AppSettings.Mdb))
            {
                try
                {
                    //Beginning the Transaction
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the Stored Procedure, if success fetch the inserted Id
                    if (repository.ExecuteSP("AttendeesState_Insert", parameters) > 0)
                    {
                        // The identity comes from the attendee procedure and is read on the same
                        // connection and transaction as the insert.
                        result.Data = this.SelectIdentityV1(repository).Data;
                        data.Id = result.Data;
                    }

                    //= Insert Offline Changes If Mode = Offline
                    if (this.AppSettings.Mode.Equals("Offline"))
                    {
                        using (var oDataAccess = new OfflineChangeDataAccess(this.AppSettings))
                        {
                            // The attendee change is logged under the table name StateAttendees so
                            // that sync can tell it apart from item changes.
                            oDataAccess.Save(repository, new OfflineChange
                            {
                                TableName = "StateAttendees",
                                ChangedId = data.Id,
                                ChangeFlag = 0
                            });
                        }
                    }

                    //Comitting the transaction
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Rolling back here also discards the offline change record if it was already
                    // saved in this transaction.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects the Latest inserted Id
        /// </summary>
        /// <param name="repository">Is the Connection repository for executing return latest inserted id value</param>      
        /// <returns>Result hold the Id</returns> 
        /// <exception cref="OleDbException">Thrown when a DataAccess exception occurs</exception>
        public override Result<int> SelectIdentityV1(Repository repository)
        {

            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                var id = repository.ExecuteSPReturnScalar("AttendeesState_SelectIdentity");
                // As in SelectIdentity, a DBNull identity becomes 0 while IsSuccessful stays true.
                result.Data = id != DBNull.Value ? Convert.ToInt32(id, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Updates the given <see cref="State"/> in to the State table
        /// </summary>
        /// <param name="data">Is a <see cref="State"/> which is to be stored in the table</param>
        /// <returns>Result holding the number of rows affected</returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<int> UpdateV1(State data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Fetching the Parameter cache for the executing stored procedure(else create Parameters and cache them)
            var parameters = Repository.GetCachedParameters("AttendeesState_Update");
            if (parameters == null)
            {
                // The order must stay name first, then Id, because parameters are bound by
                // position.
                parameters = new OleDbParameter[] { Repository.CreateParameter("@State", OleDbType.VarChar, 60),
                                                    Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                                    };
                Repository.CacheParameters("AttendeesState_Update", parameters);
            }
            parameters[0].Value = data.Name;
            parameters[1].Value = data.Id;
            using (Repository repository = new Repository(this.AppSettings.Mdb))
            {
                try
                {
                    //Beging Transaction
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the Stored Procedure
                    result.Data = repository.ExecuteSP("AttendeesState_Update", parameters);

                    //= Insert Offline Changes If Mode = Offline
                    if (this.AppSettings.Mode.Equals("Offline"))
                    {
                        using (var oDataAccess = new OfflineChangeDataAccess(this.AppSettings))
                        {
                            // An update with ChangeFlag 1 is logged whether or not a row matched
                            // the id.
                            oDataAccess.Save(repository, new OfflineChange
                            {
                                TableName = "StateAttendees",
                                ChangedId = data.Id,
                                ChangeFlag = 1// Update
                            });
                        }
                    }

                    //Comitting the transaction
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    //If any exception during the saving process occurs
                    //the transaction is rolled back and the message is set
                    //in the result
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the State based on the selected Id
        /// </summary>
        /// <param name="key">Is an Int value that represents the Id of <see cref="State"/> to be deleted</param>
        /// <returns>Result holding the number of records affected</returns>
        /// <exception cref="OleDbException">Thrown when a Data Access Exception occurs</exception>
        public override Result<int> DeleteV1(int key)
        {
            var result = new Result<int> { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };
            var parameters = Repository.GetCachedParameters("AttendeesState_Delete");
            if (parameters == null)
            {
                parameters = new OleDbParameter[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key) };
                Repository.CacheParameters("AttendeesState_Delete", parameters);
            }
            // The key is reassigned on every call so that a reused cached array does not delete
            // the previous key.
            parameters[0].Value = key;
            using (Repository repository = new Repository(this.AppSettings.Mdb))
            {
                try
                {
                    //Beginning the Transaction
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the stored procedure
                    result.Data = repository.ExecuteSP("AttendeesState_Delete", parameters);

                    //= Insert Offline Changes If Mode = Offline
                    if (this.AppSettings.Mode.Equals("Offline"))
                    {
                        using (var oDataAccess = new OfflineChangeDataAccess(this.AppSettings))
                        {
                            // The deleted key is logged with ChangeFlag 2 inside the same
                            // transaction as the delete.
                            oDataAccess.Save(repository, new OfflineChange
                            {
                                TableName = "StateAttendees",
                                ChangedId = key,
                                ChangeFlag = 2// Delete
                            });
                        }
                    }

                    //Commiting the transaction
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    //If any exception during the saving process occurs
                    //the transaction is rolled back and the message is set
                    //in the result
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }
    }
}
