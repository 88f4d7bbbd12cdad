/*
 * Reads and writes OtherBid records in the NonCatalog table over OLE DB, and moves them between
 * that table and spreadsheet or CSV files. Single-record methods fetch a parameter array from
 * Repository's cache by procedure name (building and caching it on a miss), fill it from the
 * object, run the procedure on a Repository they open on AppSettings.Mdb, and catch OleDbException
 * into a Result instead of throwing. The overloads that take a Repository leave the transaction to
 * their caller, and the batch methods (ImportAll and the SyncOnline methods) open one transaction
 * around them so that one failure rolls the batch back. When AppSettings.Mode is "Offline", every
 * insert, update and delete by id also writes an OfflineChange row on the same repository.
 * SelectAll(fromPath) checks a file's header, reads its rows into OtherBid objects, and ImportAll
 * then writes them; ExportAll and ExportAllNew1 create a table in a file and insert the objects
 * into it.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;


namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Uses int keys. Insert, Update, Select, both parameterless and paged SelectAll, Delete and
    /// SelectIdentity override members of DataAccess&lt;OtherBid, int&gt;. The Repository-taking
    /// overloads, Exists, the totals and the import/export methods are added here. AppSettings,
    /// used everywhere for the connection strings and Mode, comes from the base class.
    /// </summary>
    public class OtherBidDataAccess : DataAccess<OtherBid, int>, IOtherBidDataAccess
    {

        /// <summary>
        /// Holds no state of its own; the settings go to the base class, and every method reads
        /// them through AppSettings on each call.
        /// </summary>
        public OtherBidDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Inserts one record in its own transaction and returns the new identity in Data, which is
        /// also written back into data.Id. Data stays 0 when the procedure reports no affected
        /// rows, but the result is still marked successful.
        /// </summary>
        public override Result<int> Insert(OtherBid data)
        {
            // Starts as a success with Data 0, so only an OleDbException turns it into a failure.
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // The cache key is the procedure name, shared with Insert(Repository, OtherBid), so
            // both overloads must build the same layout. Whichever runs first is the array that
            // gets cached. The values are assigned after the lookup on every call, whether the
            // array was just built or came from the cache.
            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_Insert");
            if (param == null)
            {
                // OLE DB binds parameters by position, so this order must match the parameter
                // order of NonCatalog_Insert. The names are for reading only. The sizes limit
                // ItemName to 60 and InvoiceValue to 10 characters.
                param = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 30),
                    Repository.CreateParameter("@Amount", OleDbType.Decimal, 30),
                    Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                    Repository.CreateParameter("@InvoiceValue", OleDbType.VarChar, 10)
                    
                    
                };
                Repository.CacheParameters("NonCatalog_Insert", param);
            }
            // Indexes 0 to 3 follow the creation order above; adding a parameter means renumbering
            // both here and in the other Insert overload.
            param[0].Value = data.PaddleNumber;
            param[1].Value = data.Amount;
            param[2].Value = data.ItemName;
            param[3].Value = data.InvoiceValue;
            
            
            // A new Repository per call on the AppSettings.Mdb connection string; the using block
            // disposes it whether the call succeeds or throws.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The insert, the identity read and the offline change record all run in this
                    // one transaction, so a rollback removes all three together.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The identity is read only when the procedure reports at least one affected
                    // row; otherwise data.Id keeps whatever value it had.
                    if (repository.ExecuteSP("NonCatalog_Insert", param) > 0)
                    {
                        // Runs on the same repository right after the insert, so the identity
                        // query sees this connection's insert. The IsSuccessful flag of
                        // SelectIdentity is not checked. On failure its Data is 0, so both
                        // result.Data and data.Id become 0.
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }
                    //if online sync then insert this record in online offline changes table
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // Mode is compared with string.Equals, which is ordinal and
                        // case-sensitive, so only the exact text "Offline" records the change. The
                        // record goes through the open repository and joins the transaction above.
                        using (OfflineChangeDataAccess dac = new OfflineChangeDataAccess(AppSettings))
                        {
                            // ChangedId is data.Id after the identity step, which is the new key,
                            // or the object's previous Id when no row was inserted.
                            dac.Save(repository, new OfflineChange { TableName = "NonCatalog", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Add });
                        }
                    }
                    // Commits only after both the insert and the change record are written; if
                    // either throws, the transaction is never committed.
                    repository.CommitTransaction();
                }
                catch (OleDbException err)
                {
                    // Only OleDbException is handled. Any other exception type leaves the method
                    // without RollbackTransaction being called here, and the using block still
                    // disposes the repository.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Does the same insert, identity read and offline record as Insert(OtherBid), but on the
        /// caller's repository with no BeginTransaction or Commit. The batch methods wrap many
        /// calls in their own transaction and decide whether to commit.
        /// </summary>
        public Result<int> Insert(Repository repository, OtherBid data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Shares the NonCatalog_Insert cache entry with the other Insert overload, so the
            // layout built here must stay identical to that one.
            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_Insert");
            if (param == null)
            {
                param = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 30),
                    Repository.CreateParameter("@Amount", OleDbType.Decimal, 30),
                    Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                    Repository.CreateParameter("@InvoiceValue", OleDbType.VarChar, 10)

                    
                };
                Repository.CacheParameters("NonCatalog_Insert", param);
            }
            param[0].Value = data.PaddleNumber;
            param[1].Value = data.Amount;
            param[2].Value = data.ItemName;
            param[3].Value = data.InvoiceValue;
            
          
            try
            {
                // Same rule as the other overload: the identity is read and copied into data.Id
                // only when the procedure reports affected rows.
                if (repository.ExecuteSP("NonCatalog_Insert", param) > 0)
                {
                    result.Data = SelectIdentity(repository).Data;
                    data.Id = result.Data;
                }
                //if online sync then insert this record in online offline changes table
                if (AppSettings.Mode.Equals("Offline"))
                {
                    // Written on the caller's repository, so the change record is committed or
                    // rolled back with the caller's batch.
                    using (OfflineChangeDataAccess dac = new OfflineChangeDataAccess(AppSettings))
                    {
                        dac.Save(repository, new OfflineChange { TableName = "NonCatalog", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Add });
                    } 
                }
            }
            catch (OleDbException err)
            {
                // No rollback here. The caller's transaction stays open, and the caller must roll
                // it back when it sees IsSuccessful false, as the batch methods do by throwing.
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Updates the row whose NonCatalogID equals data.Id in its own transaction. Data is the
        /// affected-row count from the procedure. An id with no matching row gives Data 0 but still
        /// counts as a success, and in Offline mode the Modify change is recorded either way.
        /// </summary>
        public override Result<int> Update(OtherBid data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Shares the NonCatalog_Update cache entry with Update(Repository, OtherBid). The key
            // parameter is last, so the procedure's WHERE value must be its last positional
            // parameter.
            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_Update");
            if (param == null)
            {
                param = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 30),
                    Repository.CreateParameter("@Amount", OleDbType.Decimal, 30),
                    Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                    Repository.CreateParameter("@InvoiceValue", OleDbType.VarChar, 10),
                    Repository.CreateParameter("@NonCatalogID", OleDbType.Integer, 30)
                };
                Repository.CacheParameters("NonCatalog_Update", param);
            }
            param[0].Value = data.PaddleNumber;
            param[1].Value = data.Amount;
            param[2].Value = data.ItemName;
            param[3].Value = data.InvoiceValue;
            // data.Id fills the fifth, key slot; the four value slots match the Insert layout.
            param[4].Value = data.Id;
           
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The update and the Modify change record share this transaction.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The raw affected-row count is returned to the caller; for example, updating
                    // a missing id returns 0 rather than a failure.
                    result.Data = repository.ExecuteSP("NonCatalog_Update", param);
                    //if online sync then insert this record in online offline changes table
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dac = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The Modify flag and data.Id identify the changed row in the change
                            // table.
                            dac.Save(repository, new OfflineChange { TableName = "NonCatalog", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Modify });
                        }
                    }
                    // Commits both the update and the change record together.
                    repository.CommitTransaction();
                }
                catch (OleDbException err)
                {
                    // Rolls back both writes; the OleDbException message becomes ReasonForFailure
                    // and Data stays at the count set before the failure, or 0.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Does the same work as Update(OtherBid) on the caller's repository without transaction
        /// handling; ImportAll and SyncOnlineOtherBidUpdate call it inside their own transaction.
        /// </summary>
        public Result<int> Update(Repository repository, OtherBid data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_Update");
            if (param == null)
            {
                param = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 30),
                    Repository.CreateParameter("@Amount", OleDbType.Decimal, 30),
                    Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                    Repository.CreateParameter("@InvoiceValue", OleDbType.VarChar, 10),
                    Repository.CreateParameter("@NonCatalogID", OleDbType.Integer, 30)
                };
                Repository.CacheParameters("NonCatalog_Update", param);
            }
            param[0].Value = data.PaddleNumber;
            param[1].Value = data.Amount;
            param[2].Value = data.ItemName;
            param[3].Value = data.InvoiceValue;
            param[4].Value = data.Id;
              try
            {
                // A zero count for a missing id is returned as a success, so a batch using this
                // overload keeps going past ids that no longer exist.
                result.Data = repository.ExecuteSP("NonCatalog_Update", param);
                //if online sync then insert this record in online offline changes table
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess dac = new OfflineChangeDataAccess(AppSettings))
                    {
                        // Recorded on the caller's repository, so it commits or rolls back with
                        // the batch.
                        dac.Save(repository, new OfflineChange { TableName = "NonCatalog", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Modify });
                    } 
                }
            }
            catch (OleDbException err)
            {
                // The caller's transaction is left open for the caller to roll back.
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads one record by key. Data starts as an empty OtherBid, so callers get a non-null
        /// object even when the result fails. An empty reader sets "Record Not found", and only the
        /// first row is turned into an object.
        /// </summary>
        public override Result<OtherBid> Select(int key)
        {
            Result<OtherBid> result = new Result<OtherBid> { Data = new OtherBid(), IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_Select");
            if (param == null)
            {
                // The key is an int but is sent as an 8-byte BigInt; the value is assigned below
                // on every call, because a cached array would still hold the previous key.
                param = new OleDbParameter[] 
                { Repository.CreateParameter("@Id", OleDbType.BigInt, 8) };
                Repository.CacheParameters("NonCatalog_Select", param);
            }
            param[0].Value = key;
           

            try
            {
                // The using sits inside try, so an OleDbException thrown while the repository is
                // being created is also reported through the result.
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The reader is disposed before the repository that produced it, because the
                    // using blocks are nested.
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("NonCatalog_Select", param))
                    {
                        if (!dr.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // HasRows was true, so this Read normally succeeds; any further rows
                            // the procedure returns are ignored.
                            if (dr.Read())
                            {
                                result.Data = OtherBid.Create(dr);
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        public override PagedCollectionResult<OtherBid> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            // PageNumber and PageSize are copied from the criteria up front; PageSize is set again
            // after the count is known, and TotalRows stays 0 if the query fails.
            PagedCollectionResult<OtherBid> result = new PagedCollectionResult<OtherBid> { IsSuccessful = true, ReasonForFailure = string.Empty, PageNumber = pagedSearchCriteria.PageNumber, PageSize = pagedSearchCriteria.PageSize, TotalRows = 0 };

            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_SelectAllPaged");
            if (param == null)
            {
                param = new OleDbParameter[] 
                { 
                    Repository.CreateParameter("@PageSize",OleDbType.Integer, 4),
                    Repository.CreateParameter("@PageNumber", OleDbType.Integer,4)
                    
                };
                Repository.CacheParameters("NonCatalog_SelectAllPaged", param);
            }
            // This PageSize value is provisional: it is overwritten once the count is read, so
            // only @PageNumber is final at this point.
            param[0].Value = pagedSearchCriteria.PageSize;
            param[1].Value = pagedSearchCriteria.PageNumber;
          

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // A separate call before the page query, on the same repository; its value is
                    // used both for the -1 replacement and for TotalRows.
                    int count = Convert.ToInt32(repository.ExecuteSPReturnScalar("NonCatalog_SelectCount"));
                    // This writes into the caller's criteria object, so after the call the
                    // caller's PageSize holds the row count instead of -1.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : count;
                    // When PageSize is -1 it is first replaced with the total row count, so the
                    // whole table fits on one page.
                    param[0].Value = pagedSearchCriteria.PageSize;
                    // The paged procedure receives PageSize first and PageNumber second; both
                    // positions are fixed by the array built above.
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("NonCatalog_SelectAllPaged", param))
                    {
                        if (!dr.HasRows)
                        {
                            // Clears the collection and marks the result failed, so an empty page
                            // is reported the same way as an empty table.
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dr.Read())
                            {
                                result.Data.Add(OtherBid.Create(dr));
                                // Application.DoEvents processes pending Windows Forms messages
                                // between rows, so UI events can run while this reader is still
                                // open.
                                Application.DoEvents();
                            }
                        }
                    }
                    // Reports the page size actually used, which after a -1 request is the total
                    // row count.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = count;
                }
            }
            catch (OleDbException err)
            {
                // On a database error, rows already added are dropped, so a failed result never
                // carries a partial list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        public override CollectionResult<OtherBid> SelectAll()
        {
            CollectionResult<OtherBid> result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // This CreateParameter call passes a value where Select(int) passes a size; it
                    // is a different overload, and the parameter is used only for this call.
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("NonCatalog_Select", Repository.CreateParameter("@Id", OleDbType.BigInt, DBNull.Value)))
                    {
                        if (!dr.HasRows)
                        {
                            // Marks the result failed when there are no rows; the collection is
                            // cleared only to be explicit, since it was created empty above.
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dr.Read())
                            {
                                result.Data.Add(OtherBid.Create(dr));
                                // Lets pending UI messages run between rows, as in the paged
                                // listing.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Deletes one record by key in its own transaction. Data is the affected-row count, so a
        /// missing key gives 0 with a successful result. The Offline change record uses the key
        /// itself, since there is no object here.
        /// </summary>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int> { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };

            OleDbParameter[] param = Repository.GetCachedParameters("NonCatalog_Delete");
            if (param == null)
            {
                param = new OleDbParameter[]
                { Repository.CreateParameter("@NonCatalogID", OleDbType.BigInt, 4, key)};
                Repository.CacheParameters("NonCatalog_Delete", param);
            }
            param[0].Value = key;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The delete and its Delete change record share this transaction.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("NonCatalog_Delete", param);
                    //if online sync then insert this record in online offline changes table
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dac = new OfflineChangeDataAccess(AppSettings))
                        {
                            // ChangeFlag.Delete with the deleted key; recorded even when no row
                            // matched.
                            dac.Save(repository, new OfflineChange { TableName = "NonCatalog", ChangedId = key, ChangeFlag = (int)ChangeFlag.Delete });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException err)
                {
                    // Undoes the delete and the change record together; Data keeps the count set
                    // before the failure, or 0.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the last identity through NonCatalog_SelectIdentity on the repository it is given.
        /// Insert passes its own repository straight after the insert, so the value is the id just
        /// created on that connection. DBNull gives 0.
        /// </summary>
        public override Result<int> SelectIdentity(Repository repository)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                object temp = repository.ExecuteSPReturnScalar("NonCatalog_SelectIdentity");
                // For example, a scalar of 42 gives Data 42, and DBNull gives 0. A null scalar
                // also gives 0, because Convert.ToInt32 maps a null object to zero. The conversion
                // uses the current culture.
                result.Data = temp != DBNull.Value ? System.Convert.ToInt32(temp, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException err)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns the row count from NonCatalog_SelectCount on a fresh repository, with DBNull
        /// treated as 0; on a database error Data is reset to 0 and the result fails.
        /// </summary>
        public virtual Result<int> GetTotalRecords()
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    object temp = repository.ExecuteSPReturnScalar("NonCatalog_SelectCount");
                    // Converted the same way as the identity: DBNull becomes 0, and a numeric
                    // scalar is cast under the current culture.
                    result.Data = temp != DBNull.Value ? System.Convert.ToInt32(temp, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns the total from the OtherBid_TotalAmount procedure as a decimal. An empty total
        /// (DBNull) becomes 0, and an error sets Data to 0 and the result to failed.
        /// </summary>
        public virtual Result<decimal> GetTotalPrice()
        {
            Result<decimal> result = new Result<decimal> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    object temp = repository.ExecuteSPReturnScalar("OtherBid_TotalAmount");
                    result.Data = temp != DBNull.Value ? System.Convert.ToDecimal(temp, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Sums Price times Surcharge over bids whose rows have IfSurcharge set. Company is joined
        /// with a comma, which is a cross join, so each bid row appears once per Company row. For
        /// example, with one Company row, Surcharge 0.08 and qualifying prices 100 and 50, the sum
        /// is 12.
        /// </summary>
        public virtual Result<decimal> GetTaxAmount()
        {
            Result<decimal> result = new Result<decimal> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    object temp = repository.ExecuteQueryReturnScalar("SELECT sum(Price*Surcharge) AS Tax FROM Company, (Items INNER JOIN Bids ON Items.ItemID=Bids.ItemID) INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID WHERE IfSurcharge=True;");
                    // With no qualifying rows, SUM returns NULL, which arrives as DBNull and
                    // becomes 0 here.
                    result.Data = temp != DBNull.Value ? System.Convert.ToDecimal(temp, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Reports whether a NonCatalog row with data.Id exists by counting matches on a fresh
        /// repository. The parameter cache is keyed by the full SQL text instead of a procedure
        /// name, so Exists(Repository, OtherBid) must use the exact same string, including its
        /// leading space.
        /// </summary>
        public Result<bool> Exists(OtherBid data)
        {
            Result<bool> result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] param = Repository.GetCachedParameters(" SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId");
            if (param == null)
            {
                param = new OleDbParameter[]
                { 
                    Repository.CreateParameter("@NonCatalogId", OleDbType.BigInt, 8)
                };
                Repository.CacheParameters(" SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId", param);
            }
            // The id is set after every cache lookup, since a cached array holds the previous
            // call's id.
            param[0].Value = data.Id;
            
           

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Any count above 0 means it exists. A database error sets Data false, so a
                    // caller reading only Data cannot tell "absent" from "query failed".
                    result.Data = System.Convert.ToInt32(repository.ExecuteQueryReturnScalar(" SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId",param)) > 0;
                }
            }
            catch (OleDbException err)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs the same count on the caller's repository rather than a new one, so ImportAll
        /// checks against the same connection it writes to.
        /// </summary>
        public Result<bool> Exists(Repository repository, OtherBid data)
        {
            Result<bool> result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] param = Repository.GetCachedParameters(" SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId");
            if (param == null)
            {
                param = new OleDbParameter[]
                { 
                    Repository.CreateParameter("@NonCatalogId", OleDbType.BigInt, 8)
                };
                Repository.CacheParameters(" SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId", param);
            }
            param[0].Value = data.Id;
          

            try
            {
                // The SQL text here is also the cache key above; changing one without the other
                // makes the two lookups use different entries.
                result.Data = System.Convert.ToInt32(repository.ExecuteQueryReturnScalar(" SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId", param)) > 0;
            }
            catch (OleDbException err)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Upserts each object inside one transaction. If Exists finds its Id, the row is updated;
        /// otherwise it is inserted with a new id. The first failure is thrown, caught below, and
        /// rolls back every row of the batch. On success, Data is the last call's Data: a new id or
        /// an update count.
        /// </summary>
        public virtual Result<int> ImportAll(Collection<OtherBid> data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (OtherBid temp in data)
                    {
                        // If Exists itself fails, its Data is false, so the object is inserted.
                        // Each object's own Id decides the branch, so an Id of 0 normally means an
                        // insert.
                        result = this.Exists(repository, temp).Data ? this.Update(repository, temp) : this.Insert(repository, temp);
                        Application.DoEvents();
                        // A failed row rolls the whole batch back below and returns a failed result.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    // Commits only after every object has succeeded; for example, if the second of
                    // three fails, none of the three is kept.
                    repository.CommitTransaction();
                }
                catch (Exception err)
                {
                    // Catches every exception type, not only OleDbException, so both rethrown
                    // Result failures and other errors end in a rollback with Data 0.
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts every object as a new row in one transaction without checking whether it exists.
        /// Each object's Id is overwritten with the new identity, and in Offline mode each insert
        /// also records an Add change.
        /// </summary>
        public virtual Result<int> SyncOnlineOtherBidInsert(Collection<OtherBid> data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (OtherBid temp in data)
                    {
                        // Uses the overload without its own transaction, so all inserts commit
                        // together at the end.
                        result = this.Insert(repository, temp);
                        Application.DoEvents();
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    // Any failed insert is thrown above, so reaching this line means every object
                    // was inserted.
                    repository.CommitTransaction();
                }
                catch (Exception err)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Updates every object by Id in one transaction. An Id with no row returns a count of 0,
        /// which is not a failure, so only database errors stop and roll back the batch.
        /// </summary>
        public virtual Result<int> SyncOnlineOtherBidUpdate(Collection<OtherBid> data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (OtherBid temp in data)
                    {
                        // Result holds the last update's count on success, not a total over the
                        // batch.
                        result = this.Update(repository, temp);
                        Application.DoEvents();
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    repository.CommitTransaction();
                }
                catch (Exception err)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every row whose NonCatalogId is in a comma-separated list, in one statement and
        /// one transaction. No Offline change rows are recorded. A null list does nothing and
        /// returns a success with Data 0.
        /// </summary>
        public Result<int> SyncOnlineOtherBidDelete(string nonCatalogIds)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    if (nonCatalogIds != null)
                    {
                        // Each entry is trimmed and kept only if it parses as a whole number under
                        // the invariant culture. For example, "3, 7,x, 12" becomes "3,7,12". If no
                        // entry parses, the text inside In () is empty and the statement is sent
                        // as it is.
                        string safeIds = string.Join(",", nonCatalogIds.Split(',').Select(id => id.Trim()).Where(id => { long number; return long.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out number); }));
                        // The filtered ids are written into the SQL text; only entries that passed
                        // the number check above reach it.
                        string query = string.Format("DELETE FROM NonCatalog WHERE NonCatalogId In ({0})", safeIds);
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // Data is the number of rows the statement removed; ids with no matching
                        // row simply do not count.
                        result.Data = repository.ExecuteQuery(query);
                        repository.CommitTransaction();
                    }
                }
                catch (OleDbException err)
                {
                    // Only OleDbException rolls back; the transaction is begun only after the id
                    // list is built, which throws nothing from OLE DB.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Lists the rows returned by the Noncatalog_SelectAll procedure; no rows counts as a
        /// failure with "Record Not found", and rows are built with OtherBid.Create.
        /// </summary>
        public virtual CollectionResult<OtherBid> NoncatalogueSelectAll()
        {
            CollectionResult<OtherBid> result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // No parameters are passed, so no cache entry is involved.
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("Noncatalog_SelectAll"))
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
                                result.Data.Add(OtherBid.Create(dr));
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs a query with no FROM clause that returns PaddleNumber, Amount and InvoiceValue as
        /// NULL, and turns each returned row into an object through OtherBid.CreateNew. There is no
        /// HasRows check, so an empty reader gives a successful, empty collection.
        /// </summary>
        public virtual CollectionResult<OtherBid> SelectAllOtherBid()
        {
            CollectionResult<OtherBid> result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteQueryReturnDR(@"
                     SELECT NULL AS PaddleNumber, NULL AS Amount, NULL AS InvoiceValue "))
                    {
                        // Each row read goes through CreateNew rather than Create, since the
                        // reader has only these three columns.
                        while (dr.Read())
                        {
                            result.Data.Add(OtherBid.CreateNew(dr));
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Same shape as NoncatalogueSelectAll, but reads the NonCatalog_TopSelect procedure.
        /// </summary>
        public virtual CollectionResult<OtherBid> NoncatalogueTopSelect()
        {
            CollectionResult<OtherBid> result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // No parameters; the rows are whatever the procedure returns, in its order.
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("NonCatalog_TopSelect"))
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
                                result.Data.Add(OtherBid.Create(dr));
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }
        /// <summary>
        /// Reads OtherBid objects from a .csv, .xls or .xlsx file. The header is checked first,
        /// then the rows are read through a connection chosen by extension, fully blank rows are
        /// skipped, and InvoiceValue is cleared. Format, extension and row errors are thrown as
        /// plain Exception and reach the caller; only OleDbException is turned into a failed
        /// result.
        /// </summary>
        public virtual CollectionResult<OtherBid> SelectAll(string fromPath)
        {
            CollectionResult<OtherBid> result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // Path.GetExtension returns an empty string for a path without an extension. That
                // path takes the Xlsx connection here and later ends at the "valid extention"
                // exception, after the header check has already run.
                string extension = System.IO.Path.GetExtension(fromPath);
                // The first connection uses the Xlsx connection format for a workbook and the Csv
                // one (the file's folder) for a CSV file, only to read the header row for the
                // column check below. The
                // connection used to read the rows is chosen later from the extension. Single
                // quotes in the configured strings are turned into double quotes before the path
                // is formatted in.
                string connection = extension.ToLower().Equals(".csv") ? string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath)) : string.Format(AppSettings.Xlsx.Replace("'", "\""), fromPath);
                //get sheets name
                Result<Collection<string>> excelSheetNames = GetExcelSheetNames(connection);
                // Only the first sheet the provider reports is read (a CSV file is its own
                // table). Neither IsSuccessful nor an empty name list is checked here.
                String aFSSheetname = extension.ToLower().Equals(".csv") ? System.IO.Path.GetFileName(fromPath) : excelSheetNames.Data[0];
                // The data adapter's Fill opens this connection and closes it again when it has
                // finished.
                OleDbConnection conn = new OleDbConnection(connection);
                // The bracketed table name is the first sheet name or, for CSV, the file name, for
                // example [bids.csv].
                var selectQuerya = string.Format("SELECT * FROM [{0}]", aFSSheetname);
                OleDbDataAdapter ada = new OleDbDataAdapter(selectQuerya, conn);

                DataTable dtt = new DataTable();
                // All rows are loaded here, but only the column names are used; the rows are read
                // again below through the second connection.
                ada.Fill(dtt);

                // The column names are compared exactly as the provider reports them in the header
                // row.
                var columnNames = dtt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToArray();
                // The strict rule: a header with exactly these six names, in any order, passes.
                // With six columns, each name must match one of these exactly, including case,
                // because array Contains compares strings ordinally.
                var validColumnNames = new[] { "Id", "ItemName", "Amount", "PaddleNumber", "FirstName", "LastName" };
                // For example, six columns with "amount" in lower case fail here with the Other
                // Bid message, while five columns fall through to the looser check below.
                if (columnNames.Count() == validColumnNames.Count())
                {
                    foreach (string dcname in columnNames)
                    {
                        if (!validColumnNames.Contains(dcname))
                        {
                            throw new Exception("Invalid Format Of Excel file. Please using the correct format of Other Bid Excel sheet to import");

                        }
                    }
                }
                else if (columnNames.Count() > 0)
                {
                    // The looser rule, for any other non-zero column count: names are lower-cased,
                    // and only paddlenumber and amount must be present. For example,
                    // "PADDLENUMBER, Amount, Notes" passes.
                    var columnNames1 = dtt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName.ToLower()).ToArray();
                    if (!columnNames1.Contains("paddlenumber"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");

                    }
                    if (!columnNames1.Contains("amount"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");

                    }


                }
                else
                {
                    // Reached only when the sheet has no columns at all.
                    throw new Exception("Invalid Format Of Excel file. Please using the correct format of Other Bid Excel sheet to import");

                }

                // Picks the connection and query used to read the rows; for .xlsx this repeats the
                // connection built for the header check.
                if (extension != null)
                {
                    if (extension.ToLower().Equals(".csv"))
                    {
                        // For CSV, the data source is the file's folder and the file name is the
                        // table, so the query names the file in brackets.
                        connection = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath));
                        selectQuerya = "SELECT  *  FROM [" + System.IO.Path.GetFileName(fromPath) + "]";
                    }
                    else if (extension.ToLower().Equals(".xls"))
                    {
                        // .xls uses the Xls connection string, so the sheet names are read again
                        // through that connection rather than reusing the first list.
                        connection = string.Format(AppSettings.Xls.Replace("'", "\""), fromPath);
                        Result<Collection<string>> excelSheetNames1 = GetExcelSheetNames(connection);
                        // A failed sheet-name lookup is thrown as a plain Exception and therefore
                        // reaches the caller rather than the OleDbException handler.
                        if (!excelSheetNames1.IsSuccessful)
                        {
                            throw new Exception(excelSheetNames1.ReasonForFailure);
                        }
                        else
                        {
                            // Only the first sheet the provider lists is read.
                            string xlsSheetname = excelSheetNames1.Data[0];
                            selectQuerya = string.Format("SELECT  * FROM [{0}]", xlsSheetname);
                        }
                    }
                    else if (extension.ToLower().Equals(".xlsx"))
                    {
                        // .xlsx reads its sheet names again through the Xlsx connection and also
                        // uses the first one.
                        connection = string.Format(AppSettings.Xlsx.Replace("'", "\""), fromPath);
                        Result<Collection<string>> excelSheetNames1 = GetExcelSheetNames(connection);
                        if (!excelSheetNames1.IsSuccessful)
                        {
                            throw new Exception(excelSheetNames1.ReasonForFailure);
                        }
                        else
                        {
                            string xlsxSheetname = excelSheetNames1.Data[0];
                            selectQuerya = string.Format("SELECT  * FROM [{0}]", xlsxSheetname);
                        }
                    }
                    else
                    {
                        // Any other extension, such as ".txt", ends here, after the header check
                        // above has already opened the file.
                        throw new Exception("It Seems the Path/Filename does not have a valid extention");
                    }
                }
                else
                {
                    throw new Exception("It Seems the Path/Filename does not have an extention");
                }

                // The repository is opened on the file's connection string rather than
                // AppSettings.Mdb.
                using (Repository repository = new Repository(connection))
                {
                    using (OleDbDataReader dr = repository.ExecuteQueryReturnDR(selectQuerya))
                    {
                        // An empty data area gives a failed result with "Record Not found" instead
                        // of an empty success.
                        if (!dr.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Counts accepted rows, starting at 2 because sheet row 1 holds the
                            // header; it is used only in the row error message.
                            int rowNumber = 2;
                            while (dr.Read())
                            {
                                try
                                {
                                    // Each row is built from the reader. If that throws for a
                                    // value the object cannot take, the catch below reports the
                                    // row number.
                                    OtherBid data = OtherBid.Create(dr, true);
                                    // A row whose six fields all keep their defaults (zero
                                    // numbers, null names) is treated as blank and skipped without
                                    // being added or counted.
                                    if (data.Amount == 0 && data.Id == 0 &&
                                        data.FirstName == null &&
                                        data.PaddleNumber == 0 &&
                                        data.ItemName == null &&
                                        data.LastName == null)
                                    {
                                        continue;
                                    }

                                    // Every imported object gets an empty InvoiceValue, whatever
                                    // the file contained.
                                    data.InvoiceValue = "";
                                    result.Data.Add(data);
                                    rowNumber++;
                                }
                                catch
                                {
                                    // result.IsSuccessful is still true inside this loop, so the
                                    // message is thrown at once as a plain Exception, which the
                                    // OleDbException handler below does not catch.
                                    result.ReasonForFailure = @"The data given in excel file is invalid format of text on sheet's row (" + rowNumber + @")";
                                    if (result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                                }

                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                // Only database errors reach this handler; they clear any rows already added.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads every customer with only the ID and PaddleNumber columns filled; every other
        /// column is selected as NULL so Customer.Create gets the full column list it reads by
        /// name. ImportAll uses it to find a customer by paddle number.
        /// </summary>
        public virtual CollectionResult<Customer> SelectAllCustomers()
        {
            CollectionResult<Customer> result = new CollectionResult<Customer> { Data = new Collection<Customer>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteQueryReturnDR(@"SELECT [CustomerID] AS ID, NULL AS [FirstName],NULL AS [LastName],NULL AS [MiddleName],NULL AS [Title],
                                   NULL AS [PartnerFirstName],NULL AS [PartnerLastName],NULL AS [PartnerMiddleName],NULL AS [PartnerTitle],
                                   PaddleNumber,NULL AS [TableNumber],NULL AS [Classification],NULL AS [Sponsor],NULL AS [IfExpress],
                                   NULL AS [Address1],NULL AS [Address2],NULL AS [City],NULL AS [Phone],NULL AS [State],NULL AS [Zip],
                                   NULL AS [Payment],NULL AS [Attendee1],NULL AS [Attendee2],NULL AS [Attendee3],NULL AS [Attendee4],NULL AS [Email],NULL AS [Company]
                                    FROM CUSTOMERS"))
                    {
                        // An empty customer table is reported as a failure; ImportAll then finds
                        // no customer and throws for the row.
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
                                // The false argument is passed as given to Customer.Create.
                                result.Data.Add(Customer.Create(dr, false));
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Lists the rows of the ItemName_SelectAll procedure as Receipt objects; ImportAll uses
        /// the list only to check that at least one exists.
        /// </summary>
        public CollectionResult<Receipt> SelectAllReceipts()
        {
            CollectionResult<Receipt> result = new CollectionResult<Receipt> { Data = new Collection<Receipt>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // No parameters; an empty reader becomes a failure with "Record Not found".
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("ItemName_SelectAll"))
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
                                result.Data.Add(Receipt.Create(dr));
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Imports sheet rows in one transaction, checking each row's paddle number against the
        /// customers and counting updates and inserts in the caller's ref variables. The counters
        /// are added to, not reset, so their values on entry are part of the total. A success
        /// message box is shown before the commit.
        /// </summary>
        public virtual Result<int> ImportAll(Collection<OtherBid> data, ref int updatecount, ref int insertcount)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Set to 1 only when an insert fails, just before that failure is thrown.
            int IndextobeStop = 0;
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // Counts rows from 1, and messages print rowIndex + 1 because the header is
                    // sheet row 1. For example, the third object is reported as sheet row 4.
                    int rowIndex = 0;
                    foreach (OtherBid temp in data)
                    {
                        rowIndex += 1;
                        // With Id reset to 0, the Exists check below looks for a row with
                        // NonCatalogId 0; when there is none, each row is inserted as a new
                        // record.
                        temp.Id = 0;
                        var sheetTempData = temp;

                        // The whole customer table is read again for every row, and the first
                        // customer whose PaddleNumber equals the row's value is used.
                        var customer = SelectAllCustomers().Data.Where(customer1 => customer1.PaddleNumber.Equals(sheetTempData.PaddleNumber)).FirstOrDefault();
                        if (customer != null)
                        {
                            // The customer's names replace whatever the file gave, so the stored
                            // names always come from the customer table.
                            temp.PaddleNumber = customer.PaddleNumber;
                            temp.LastName = customer.LastName;
                            temp.FirstName = customer.FirstName;

                            // Only an exactly empty ItemName is rejected here; a null ItemName
                            // does not match "" and passes.
                            if (sheetTempData.ItemName == "")
                                throw new Exception(@"The Receipt Tab value ( ItemName ) should not be empty. Please look at excel sheet's row ( " + (rowIndex + 1) + @" )");
                            var items = SelectAllReceipts();
                            // Passes whenever ItemName_SelectAll returns at least one row; the
                            // row's ItemName is not looked up in the list.
                            if (items.Data == null || items.Data.Count == 0)
                                throw new Exception(@"The Receipt Tab value ( ItemName ) entry at excel sheet's row ( " + (rowIndex + 1) + @" ) does not exists!");
                        }
                        else
                        {
                            // An unknown paddle number stops the import with the sheet row in the
                            // message; this plain Exception is not caught by the handler below.
                            throw new Exception(@"The PaddleNumber that was entered in sheet's row ( " + (rowIndex + 1) + @" ) does not exist!");
                        }
                        if (this.Exists(repository, temp).Data)
                        {
                            // The update's Result is not read, and updatecount rises whether or
                            // not a row changed.
                            this.Update(repository, temp);
                            updatecount += 1;
                        }
                        else
                        {
                            // Insert assigns the new id to temp.Id; the counter rises only when it
                            // succeeds.
                            Result<int> res = this.Insert(repository, temp);
                            if (res.IsSuccessful)
                            {
                                insertcount += 1;
                            }
                            else
                            {
                                IndextobeStop = 1;
                            }
                            // A failed insert is thrown straight away, so the break below is not
                            // reached on that path.
                            if (!res.IsSuccessful) throw new Exception(res.ReasonForFailure);
                        }
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (IndextobeStop == 1)
                        {
                            break;
                        }
                    }
                    int totalCount = updatecount + insertcount;
                    // Modal: the transaction stays open until the user closes the box, and the
                    // count includes whatever the ref counters held on entry.
                    MessageBox.Show(string.Format("{0} records imported successfully", totalCount));
                    // Commits only when every row has passed; any thrown row error leaves the
                    // method before this line.
                    repository.CommitTransaction();
                }
                catch (OleDbException err)
                {
                    // Database errors roll back the import; the ref counters keep the increments
                    // already made.
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = err.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes objects to a new table in a CSV or workbook file chosen by extension, all within
        /// one transaction on that file. Data is always 0 on success, because CreateTable and
        /// Export never set it. When isTemplate is true, only the empty table is created.
        /// </summary>
        public virtual Result<int> ExportAll(Collection<OtherBid> data, string toPath, bool isTemplate)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // A path without an extension yields "", which matches no branch and hits the
                // "valid extention" exception.
                string extension = System.IO.Path.GetExtension(toPath);
                string connection;
                string tableName;
                if (extension != null)
                {
                    if (extension.ToLower().Equals(".csv"))
                    {
                        // For CSV, the folder is the data source and the file name in brackets is
                        // the table.
                        connection = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                        tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                    }
                    else if (extension.ToLower().Equals(".xls"))
                    {
                        connection = string.Format(AppSettings.Xls.Replace("'", "\""), toPath);
                        // The {0} is filled twice later: "" for CREATE TABLE, giving [OtherBids],
                        // and "$" for INSERT, giving [OtherBids$].
                        tableName = "[OtherBids{0}]";
                    }
                    else if (extension.ToLower().Equals(".xlsx"))
                    {
                        connection = string.Format(AppSettings.Xlsx.Replace("'", "\""), toPath);
                        tableName = "[OtherBids{0}]";
                    }
                    else
                    {
                        throw new Exception("It Seems the Path/Filename does not have a valid extention");
                    }
                }
                else
                {
                    throw new Exception("It Seems the Path/Filename does not have an extention");
                }

                using (Repository repository = new Repository(connection))
                {
                    try
                    {
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // A CSV table name has no {0}, so both Format calls leave it unchanged.
                        result = CreateTable(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, string.Empty));
                        // A failure from CreateTable, such as a table that already exists, is
                        // rethrown as a plain Exception. It skips the inner OleDbException handler
                        // and is reported by the outer catch.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (!isTemplate)
                        {
                            foreach (OtherBid temp in data)
                            {
                                // Rows go into the "$" form of the sheet name; for CSV, the same
                                // bracketed file name is used.
                                result = Export(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, "$"), temp);
                                if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                        }
                        // Commits the table and every row together; any failed row is thrown
                        // before this line.
                        repository.CommitTransaction();
                    }
                    catch (OleDbException err)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = err.Message;
                    }
                }
            }
            catch (Exception err)
            {
                // Catches the extension errors and the rethrown Result failures and reports them
                // as failure with Data 0.
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }
        /// <summary>
        /// Same flow as ExportAll, but the table holds PaddleNumber, Amount and an InvoiceValue Bit
        /// column instead of ItemName, through CreateTableNew and ExportNew.
        /// </summary>
        public virtual Result<int> ExportAllNew1(Collection<OtherBid> data, string toPath, bool isTemplate)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                string extension = System.IO.Path.GetExtension(toPath);
                string connection;
                string tableName;
                if (extension != null)
                {
                    if (extension.ToLower().Equals(".csv"))
                    {
                        connection = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                        tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                    }
                    else if (extension.ToLower().Equals(".xls"))
                    {
                        connection = string.Format(AppSettings.Xls.Replace("'", "\""), toPath);
                        tableName = "[OtherBids{0}]";
                    }
                    else if (extension.ToLower().Equals(".xlsx"))
                    {
                        connection = string.Format(AppSettings.Xlsx.Replace("'", "\""), toPath);
                        tableName = "[OtherBids{0}]";
                    }
                    else
                    {
                        throw new Exception("It Seems the Path/Filename does not have a valid extention");
                    }
                }
                else
                {
                    throw new Exception("It Seems the Path/Filename does not have an extention");
                }

                using (Repository repository = new Repository(connection))
                {
                    try
                    {
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // Creates [OtherBids] for a workbook, or the bracketed file name for CSV,
                        // with the InvoiceValue column.
                        result = CreateTableNew(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, string.Empty));
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (!isTemplate)
                        {
                            foreach (OtherBid temp in data)
                            {
                                // Writes each row through ExportNew; the first failure is
                                // rethrown, so later objects are not written.
                                result = ExportNew(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, "$"), temp);
                                if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                        }
                        repository.CommitTransaction();
                    }
                    catch (OleDbException err)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = err.Message;
                    }
                }
            }
            catch (Exception err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Creates the target table for ExportAll with PaddleNumber as Long, Amount as Currency and
        /// ItemName as Text(50). The name is inserted into the statement as given, brackets
        /// included.
        /// </summary>
        public virtual Result<int> CreateTable(Repository repository, string tableName)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // Returns success with Data 0; an OleDbException, for example when the name
                // already exists, becomes a failed result.
                repository.ExecuteQuery(string.Format("CREATE TABLE {0} ([PaddleNumber] Long,[Amount] Currency,[ItemName] Text ( 50 ))", tableName));
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Creates the table for ExportAllNew1, with a Bit InvoiceValue column in place of
        /// ItemName.
        /// </summary>
        public virtual Result<int> CreateTableNew(Repository repository, string tableName)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // Same error handling as CreateTable: only OleDbException is turned into a failed
                // result.
                repository.ExecuteQuery(string.Format("CREATE TABLE {0} ([PaddleNumber] Long,[Amount] Currency,[InvoiceValue] Bit)", tableName));
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

        /// <summary>
        /// Inserts one object into the export table by building a literal INSERT statement. For
        /// example, PaddleNumber 101, Amount 25.50 and ItemName Bob's into [OtherBids$] give:
        /// INSERT INTO [OtherBids$] ([PaddleNumber],[Amount],[ItemName]) VALUES
        /// (101,25.50,'Bob''s').
        /// </summary>
        public virtual Result<int> Export(Repository repository, string tableName, OtherBid data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Values are written into the SQL text rather than bound as parameters; single quotes
            // in ItemName are doubled so the literal stays closed, and a null ItemName becomes an
            // empty string. PaddleNumber and Amount are formatted with the invariant culture, so a
            // decimal amount keeps its point under any culture.
            string cmdText = string.Format(System.Globalization.CultureInfo.InvariantCulture, "([PaddleNumber],[Amount],[ItemName]) VALUES ({0},{1},'{2}')", data.PaddleNumber, data.Amount, (data.ItemName ?? string.Empty).Replace("'", "''"));

            // The {0} placeholder is added after the first Format so it survives until the table
            // name is filled in on the next line.
            cmdText = "INSERT INTO {0} " + cmdText;
            try
            {
                repository.ExecuteQuery(string.Format(cmdText, tableName));
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }
        /// <summary>
        /// Inserts one object into the ExportAllNew1 table. InvoiceValue becomes a Bit: "" gives
        /// False, and any other value, null included, gives True. For example, PaddleNumber 101,
        /// Amount 12.5 and InvoiceValue "x" give VALUES (101,12.5,True).
        /// </summary>
        public virtual Result<int> ExportNew(Repository repository, string tableName, OtherBid data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Invariant-culture formatting keeps the decimal point in Amount, and the bool is
            // written as the word True or False without quotes.
            string cmdText = string.Format(System.Globalization.CultureInfo.InvariantCulture, "([PaddleNumber],[Amount],[InvoiceValue]) VALUES ({0},{1},{2})", data.PaddleNumber, data.Amount, data.InvoiceValue == "" ? false : true);

            cmdText = "INSERT INTO {0} " + cmdText;
            try
            {
                repository.ExecuteQuery(string.Format(cmdText, tableName));
            }
            catch (OleDbException err)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }
        /// <summary>
        /// Reads the same Noncatalog_SelectAll procedure as NoncatalogueSelectAll, but without
        /// letting pending UI messages run between rows.
        /// </summary>
        public CollectionResult<OtherBid> SelectAllOtherBids()
        {
            CollectionResult<OtherBid> result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repository.ExecuteSPReturnDR("Noncatalog_SelectAll"))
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
                                // Each row becomes an OtherBid through Create, and database errors
                                // clear the list and fail the result.
                                result.Data.Add(OtherBid.Create(dr));
                            }
                        }
                    }
                }
            }
            catch (OleDbException err)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = err.Message;
            }
            return result;
        }

    }
}
