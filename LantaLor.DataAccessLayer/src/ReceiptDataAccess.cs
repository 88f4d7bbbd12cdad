/*
 * Reads and writes receipts in an Access-style database through OleDb stored procedures and a few
 * inline SQL statements, and wraps each outcome in a Result object instead of letting an
 * OleDbException escape. Public single-record methods open their own Repository and, for writes,
 * their own ReadCommitted transaction. The overloads that take a Repository join the caller's
 * transaction instead, and the batch import and sync methods build on those. When AppSettings.Mode
 * is "Offline", every insert, update and delete also logs an OfflineChange row in the same
 * transaction, so the change and its log entry commit or roll back together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Implements the receipt operations declared by IReceiptDataAccess on top of the generic
    /// DataAccess base, keyed by an int Id; callers check IsSuccessful and ReasonForFailure rather
    /// than catching database exceptions.
    /// </summary>
    public class ReceiptDataAccess : DataAccess<Receipt, int>, IReceiptDataAccess
    {
        #region Constructors
        /// <summary>
        /// The settings passed here supply the database path (Mdb) and the Mode string that every
        /// method reads.
        /// </summary>
        public ReceiptDataAccess(AppSettings appSettings) : base(appSettings) { }
        #endregion

        #region Insert
        /// <summary>
        /// Inserts one receipt in its own transaction, writes the new Id back into data.Id, and
        /// returns that Id in Data, or 0 if no row was inserted.
        /// </summary>
        public override Result<int> Insert(Receipt data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            // The parameter array is built and cached only on the first call; later calls reuse it
            // and only overwrite the values below. The index order must match the procedure's
            // parameter order, because the OleDb provider binds parameters by position, not by
            // name.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_Insert") ?? Repository.CacheParameters("Receipts_Insert",
                                                            Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                                                            Repository.CreateParameter("@InvoiceValue", OleDbType.Boolean, 30),
                                                            Repository.CreateParameter("@Amount", OleDbType.Decimal, 30)
                                                        );
            oleDbParameters[0].Value = data.ItemName;
            oleDbParameters[1].Value = data.InvoiceValue;
            oleDbParameters[2].Value = data.Amount;
            // Disposing the repository at the end of this block closes the connection whatever
            // path the try takes.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The transaction covers the insert, the identity read and the offline log
                    // entry, so a failure in any of them undoes all three.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // ExecuteSP returns the affected row count; only a positive count leads to
                    // reading the identity, so Data and data.Id stay unchanged when nothing was
                    // inserted.
                    if (repository.ExecuteSP("Receipts_Insert", oleDbParameters) > 0)
                    {
                        // The identity is read through the same repository while the transaction
                        // is still open, so it comes from the insert just made. A failed identity
                        // read yields Data 0, not an exception.
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }
                    // Mode is compared by exact, case-sensitive string equality, so "offline"
                    // would not log a change.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // ChangeFlag 0 marks an insert; Update writes 1 and Delete writes 2.
                            offlineChangeDataAccess.Save(repository, new OfflineChange { TableName = "Receipts", ChangedId = data.Id, ChangeFlag = 0 });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException error)
                {
                    // Only OleDbException is caught here; any other exception type leaves this
                    // method uncommitted and propagates to the caller.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;
        }



        /// <summary>
        /// Same insert as the parameterless overload, but it runs on the caller's repository and
        /// never begins, commits or rolls back. The caller owns the transaction and must act on
        /// IsSuccessful.
        /// </summary>
        public Result<int> Insert(OleDb.Repository repository, Receipt data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_Insert") ?? Repository.CacheParameters("Receipts_Insert",
                                                            Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                                                            Repository.CreateParameter("@InvoiceValue", OleDbType.Boolean, 30),
                                                            Repository.CreateParameter("@Amount", OleDbType.Decimal, 30)
                                                        );
            oleDbParameters[0].Value = data.ItemName;
            oleDbParameters[1].Value = data.InvoiceValue;
            oleDbParameters[2].Value = data.Amount;
            try
            {
                // A database error is turned into a failed Result rather than rethrown, which is
                // why the batch methods check IsSuccessful after each call.
                if (repository.ExecuteSP("Receipts_Insert", oleDbParameters) > 0)
                {
                    result.Data = SelectIdentity(repository).Data;
                    data.Id = result.Data;
                }
                // The offline log entry is written on the caller's repository, so it belongs to
                // the caller's transaction.
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        offlineChangeDataAccess.Save(repository, new OfflineChange { TableName = "Receipts", ChangedId = data.Id, ChangeFlag = 0 });
                    }
                }
            }
            catch (OleDbException error)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }
        #endregion

        #region Update
        /// <summary>
        /// Updates the receipt whose Id is data.Id. Data holds the affected row count, so 0 means
        /// no row had that Id, while IsSuccessful stays true.
        /// </summary>
        public override Result<int> Update(Receipt data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };

            // @Id comes last, after the three updated columns, matching the positional binding of
            // the procedure.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_Update") ?? Repository.CacheParameters("Receipts_Update",
                                                Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                                                Repository.CreateParameter("@InvoiceValue", OleDbType.Boolean, 30),
                                                Repository.CreateParameter("@Amount", OleDbType.Decimal, 30),
                                                Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                            );
            {
                oleDbParameters[0].Value = data.ItemName;
                oleDbParameters[1].Value = data.InvoiceValue;
                oleDbParameters[2].Value = data.Amount;
                oleDbParameters[3].Value = data.Id;
            }
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The affected row count becomes Data directly.
                    result.Data = repository.ExecuteSP("Receipts_Update", oleDbParameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The change is logged even when the update matched no rows.
                            offlineChangeDataAccess.Save(repository, new OfflineChange { TableName = "Receipts", ChangedId = data.Id, ChangeFlag = 1 });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException error)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;
        }



        /// <summary>
        /// Caller-owned-transaction form of Update, used by ImportAll and SyncOnlineReceiptUpdate;
        /// it never commits or rolls back.
        /// </summary>
        public Result<int> Update(Repository repository, Receipt data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_Update") ?? Repository.CacheParameters("Receipts_Update",
                                                Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                                                Repository.CreateParameter("@InvoiceValue", OleDbType.Boolean, 30),
                                                Repository.CreateParameter("@Amount", OleDbType.Decimal, 30),
                                                Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                            );
            {
                oleDbParameters[0].Value = data.ItemName;
                oleDbParameters[1].Value = data.InvoiceValue;
                oleDbParameters[2].Value = data.Amount;
                oleDbParameters[3].Value = data.Id;
            }
            try
            {
                // The affected row count becomes Data; an OleDbException is reported through the
                // Result.
                result.Data = repository.ExecuteSP("Receipts_Update", oleDbParameters);
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        offlineChangeDataAccess.Save(repository, new OfflineChange { TableName = "Receipts", ChangedId = data.Id, ChangeFlag = 1 });
                    }
                }
            }
            catch (OleDbException error)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }
        #endregion

        #region Select
        /// <summary>
        /// Loads one receipt by Id. When the Id is not found, Data is still a new empty Receipt,
        /// not null, and IsSuccessful is false with "Record Not found".
        /// </summary>
        public override Result<Receipt> Select(int key)
        {
            Result<Receipt> result = new Result<Receipt>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = new Receipt() };

            // Uses its own cached parameter array under the "Receipts_Select" key, separate from
            // the insert and update arrays.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_Select") ?? Repository.CacheParameters("Receipts_Select",
                                               Repository.CreateParameter("@Id", OleDbType.BigInt, 8)
                                           );
            oleDbParameters[0].Value = key;
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR("Receipts_Select", oleDbParameters))
                    {
                        // HasRows separates "no such Id" from a database error, which reaches the
                        // catch block instead.
                        if (!dataReader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read, so if several rows matched, the rest
                            // would be ignored.
                            if (dataReader.Read()) result.Data = Receipt.Create(dataReader);
                        }
                    }
                }
            }
            catch (OleDbException error)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;

        }

        /// <summary>
        /// Returns one page of receipts plus the total row count. A PageSize of -1 means all rows
        /// in a single page. The caller's pagedSearchCriteria.PageSize is overwritten with the
        /// resolved size.
        /// </summary>
        public override PagedCollectionResult<Receipt> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            PagedCollectionResult<Receipt> result
                                                 = new PagedCollectionResult<Receipt>()
                                                 {
                                                     IsSuccessful = true, ReasonForFailure = string.Empty,
                                                     PageNumber = pagedSearchCriteria.PageNumber, PageSize = pagedSearchCriteria.PageSize, TotalRows = 0
                                                 };

            // Position 0 is page size and position 1 is page number, the reverse of how the
            // criteria object lists them.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_SelectPaged") ?? Repository.CacheParameters("Receipts_SelectPaged",
                                               Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                                               Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4)
                                           );
            oleDbParameters[0].Value = pagedSearchCriteria.PageSize;
            oleDbParameters[1].Value = pagedSearchCriteria.PageNumber;
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The total is counted before paging because it is needed both for the -1 case
                    // and for TotalRows.
                    int totalRows = Convert.ToInt32(repository.ExecuteSPReturnScalar("Receipts_SelectCount"));
                    // Example: with 42 receipts and PageSize -1, the page size becomes 42, so page
                    // 1 holds every row; any other PageSize passes through unchanged.
                    pagedSearchCriteria.PageSize = (pagedSearchCriteria.PageSize != -1) ? pagedSearchCriteria.PageSize : totalRows;
                    // The size is written a second time because the first assignment, made before
                    // the count was known, may still hold -1.
                    oleDbParameters[0].Value = pagedSearchCriteria.PageSize;
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR("Receipts_SelectPaged", oleDbParameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            // An empty page counts as a failure even when TotalRows is positive,
                            // for example when PageNumber is past the last page.
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dataReader.Read())
                            {
                                result.Data.Add(Receipt.Create(dataReader));
                                // DoEvents lets the Windows Forms message loop run between rows,
                                // so the UI stays responsive while a large page is read.
                                Application.DoEvents();
                            }
                        }
                    }
                    // PageSize and TotalRows are set only on the success path; after an
                    // OleDbException they keep the values from the initializer.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalRows;
                }
            }
            catch (OleDbException error)
            {
                // Rows already added before the error are discarded, so a failed result never
                // carries a partial page.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }


        #endregion
        /// <summary>
        /// Deletes one receipt by Id in its own transaction; Data is the affected row count, so 0
        /// means the Id did not exist.
        /// </summary>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Receipts_Delete") ?? Repository.CacheParameters("Receipts_Delete",
                                                Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key)
                                            );
            // The key passed to CreateParameter above is used only when the array is first built;
            // this line sets the current key on every call.
            oleDbParameters[0].Value = key;
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The row count is stored before logging, so it survives into the result once
                    // the commit succeeds.
                    result.Data = repository.ExecuteSP("Receipts_Delete", oleDbParameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The log uses the key argument, because there is no Receipt object
                            // here; ChangeFlag 2 marks a delete.
                            offlineChangeDataAccess.Save(repository, new OfflineChange { TableName = "Receipts", ChangedId = key, ChangeFlag = 2 });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException error)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;
        }



        /// <summary>
        /// Reads the last generated identity through the given repository. Insert calls it on its
        /// own repository right after a successful insert, so the value belongs to that insert.
        /// </summary>
        public override Result<int> SelectIdentity(OleDb.Repository repository)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            try
            {
                object identity = repository.ExecuteSPReturnScalar("Receipts_SelectIdentity");
                // A DBNull result becomes 0, so 0 can mean either no identity or a null from the
                // procedure.
                result.Data     = identity != DBNull.Value ? Convert.ToInt32(identity, System.Globalization.CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException error)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }


        /// <summary>
        /// Returns every receipt without paging; an empty table gives IsSuccessful false with
        /// "Record Not found", not an empty success.
        /// </summary>
        public override CollectionResult<Receipt> SelectAll()
        {
            CollectionResult<Receipt> result = new CollectionResult<Receipt>()
            {
                IsSuccessful = true, ReasonForFailure = string.Empty, Data = new Collection<Receipt>()
            };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Rows come from the ItemName_SelectAll procedure and are mapped with
                    // Receipt.Create, so its columns must match what Receipt.Create reads.
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR("ItemName_SelectAll"))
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
                                result.Data.Add(Receipt.Create(dataReader));
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException error)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }



        /// <summary>
        /// Reports whether a row with data.Id exists, on a connection of its own; only the Id is
        /// compared, not the other fields.
        /// </summary>
        public Result<bool> Exists(Receipt data)
        {
            Result<bool> result = new Result<bool>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = false };

            // The SQL text itself, leading space included, is the cache key, and the same text is
            // executed below, so the two strings must stay identical.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters(" SELECT COUNT(Id) FROM Receipts WHERE Id = @ReceiptID") ?? Repository.CacheParameters(" SELECT COUNT(Id) FROM Receipts WHERE Id = @ReceiptID",
                                                                              Repository.CreateParameter("@ReceiptID", OleDbType.BigInt, 8)
                                                                          );
            oleDbParameters[0].Value = data.Id;
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // COUNT gives 0 or more, and any positive count means the receipt exists.
                    result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(" SELECT COUNT(Id) FROM Receipts WHERE Id = @ReceiptID", oleDbParameters)) > 0;
                }

            }
            catch (OleDbException error)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }



        /// <summary>
        /// Caller-transaction form of Exists, used by ImportAll so the check sees rows inserted
        /// earlier in the same batch.
        /// </summary>
        public Result<bool> Exists(Repository repository, Receipt data)
        {
            Result<bool> result = new Result<bool>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = false };

            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters(" SELECT COUNT(Id) FROM Receipts WHERE Id = @ReceiptID") ?? Repository.CacheParameters(" SELECT COUNT(Id) FROM Receipts WHERE Id = @ReceiptID",
                                                                              Repository.CreateParameter("@ReceiptID", OleDbType.BigInt, 8)
                                                                          );
            oleDbParameters[0].Value = data.Id;
            try
            {
                result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(" SELECT COUNT(Id) FROM Receipts WHERE Id = @ReceiptID", oleDbParameters)) > 0;
            }
            catch (OleDbException error)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }


        /// <summary>
        /// Upserts a batch in one transaction: each receipt is updated if its Id exists, otherwise
        /// inserted. Any failure rolls back the whole batch. On success Data is the last item's
        /// result, and an empty collection returns Data 0 with success.
        /// </summary>
        public virtual Result<int> ImportAll(Collection<BusinessObjects.Receipt> data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (BusinessObjects.Receipt receipt in data)
                    {
                        // Example: a receipt with Id 7 that exists gets Update, and Data becomes
                        // the row count 1; a receipt with Id 0 and no such row gets Insert, and
                        // Data becomes its new Id.
                        result = Exists(repository, receipt).Data ? Update(repository, receipt) : Insert(repository, receipt);
                        System.Windows.Forms.Application.DoEvents();
                        // The inner methods return failures instead of throwing, so this throw is
                        // what sends control to the rollback below.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    repository.CommitTransaction();
                }
                catch (Exception error)
                {
                    // A database error or a failed receipt rolls back the whole batch, including
                    // any offline log entries already written.
                    repository.RollbackTransaction();
                    // Data is reset, so a partial batch never reports the Id or count of an item
                    // whose change was rolled back.
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// Inserts every receipt in one transaction with no existence check. Each receipt's Id is
        /// overwritten with its new identity, and Data ends as the last inserted Id.
        /// </summary>
        public virtual Result<int> SyncOnlineReceiptInsert(Collection<Receipt> data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (BusinessObjects.Receipt receipt in data)
                    {
                        // Each insert also writes its offline log entry when Mode is "Offline",
                        // inside this same transaction.
                        result = Insert(repository, receipt);
                        System.Windows.Forms.Application.DoEvents();
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    repository.CommitTransaction();
                }
                catch (Exception error)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// Updates every receipt in one transaction; an item whose Id matches no row still counts
        /// as success, with an affected count of 0.
        /// </summary>
        public virtual Result<int> SyncOnlineReceiptUpdate(Collection<Receipt> data)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (BusinessObjects.Receipt receipt in data)
                    {
                        // Data holds only the last update's row count; counts from earlier items
                        // are not summed.
                        result = Update(repository, receipt);
                        System.Windows.Forms.Application.DoEvents();
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    repository.CommitTransaction();
                }
                catch (Exception error)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// Deletes all receipts whose Ids appear in a comma-separated string with one inline DELETE
        /// statement. No offline log entries are written. A null string leaves Data 0 with success.
        /// </summary>
        public Result<int> SyncOnlineReceiptDelete(string receiptids)
        {
            Result<int> result = new Result<int>() { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // With a null string no transaction is begun, so nothing runs and nothing is
                    // rolled back.
                    if (receiptids != null)
                    {
                        // Only digits re-emitted by ToIdList reach the SQL text, because the ids
                        // cannot be sent as one parameter list in an IN clause.
                        string sqlQuery = string.Format("DELETE FROM Receipts WHERE Id In ({0})", ToIdList(receiptids));
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        result.Data = repository.ExecuteQuery(sqlQuery);
                        repository.CommitTransaction();
                    }
                }
                catch (OleDbException error)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = error.Message;
                }
            }
            return result;

        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as whole numbers and rejoins them.
        /// Example: " 3, x,07" becomes "3,7", because whitespace is trimmed, non-numbers are
        /// dropped and leading zeros vanish.
        /// </summary>
        private static string ToIdList(string receiptids)
        {
            List<string> ids = new List<string>();
            foreach (string part in receiptids.Split(','))
            {
                long id;
                // Invariant culture fixes the parsing and formatting of signs and digits, whatever
                // culture the machine uses.
                if (long.TryParse(part.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out id))
                    ids.Add(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(",", ids);
        }

        #region  IsTagExists
        /// <summary>
        /// Checks whether a receipt with the given item name exists.
        /// For a new receipt use Id = 0.
        /// For an edited receipt use Id > 0 to leave that receipt out.
        /// </summary>
        /// <param name="sReceiptTag"></param>
        /// <param name="Id"></param>
        public virtual Result<bool> IsTagExists(string sReceiptTag, int Id)
        {
            // Data starts as true, so after an OleDbException it still reads true alongside
            // IsSuccessful false.
            Result<bool> result = new Result<bool> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = true };

            string queryString = "SELECT COUNT(ItemName) FROM Receipts WHERE [ItemName] = @ItemName";
            // This array is built fresh on every call and never cached, because its length depends
            // on Id.
            OleDbParameter[] oleDbParameters = { Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60) };
            // Example: IsTagExists("Rent", 5) counts rows named "Rent" other than Id 5, so the
            // edited receipt does not match its own name.
            if (Id > 0)
            {
                queryString = "SELECT COUNT(ItemName) FROM Receipts WHERE [ItemName] = @ItemName and Id <> @Id";
                oleDbParameters = new OleDbParameter[] { Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60), Repository.CreateParameter("@Id", OleDbType.Integer, 4) };
                oleDbParameters[1].Value = Id;
            }
            // A null tag is searched as an empty string.
            oleDbParameters[0].Value = sReceiptTag ?? string.Empty;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Parameters are matched by position, @ItemName first and then @Id, in the
                    // same order as the placeholders in queryString.
                    result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(queryString, oleDbParameters)) > 0;
                }
            }
            catch (OleDbException error)
            {
                // Data is left as true here, so a failed check reads as a duplicate name.
                result.IsSuccessful = false;
                result.ReasonForFailure = error.Message;
            }
            return result;
        }
        #endregion


    }
}
