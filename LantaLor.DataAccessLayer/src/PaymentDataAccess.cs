// file:	LantaLor.DataAccessLayer\PaymentDataAccess.cs
//
// summary:	Implements the payment data access class

namespace LantaLor.DataAccessLayer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms;
    using LantaLor.BusinessObjects;
    using LantaLor.BusinessObjects.Contracts;
    using LantaLor.DataAccessLayer.Abstracts;
    using LantaLor.DataAccessLayer.Contracts;
    using LantaLor.DataAccessLayer.OleDb;
    using Repository = LantaLor.DataAccessLayer.OleDb.Repository;

    /// <summary>
    /// Payment data access.
    /// </summary>
    /// <seealso cref="T:LantaLor.DataAccessLayer.Abstracts.DataAccess{LantaLor.BusinessObjects.Payment,System.Int32}"/>
    /// <seealso cref="T:LantaLor.DataAccessLayer.Contracts.IPaymentDataAccess"/>
    public class PaymentDataAccess : DataAccess<Payment, int>, IPaymentDataAccess
    {
        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="appSettings">The application settings.</param>
        public PaymentDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public override Result<int> Insert(Payment data)
        {
            // The result starts as a success with Data 0. Only an OleDbException turns it into a
            // failure, and Data becomes the new payment's id once the stored procedure reports an
            // affected row.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Parameters come from the Repository cache under the procedure name and are built and
            // stored only on the first call. OleDb binds parameters by position, so the four
            // values set below must stay in the order of these CreateParameter calls: customer,
            // method, invoice number, amount.
            var parameterValues = Repository.GetCachedParameters("Payment_Insert")
                                  ?? Repository.CacheParameters("Payment_Insert", 
                                  Repository.CreateParameter("@CustomerID", System.Data.OleDb.OleDbType.BigInt, 30), 
                                  Repository.CreateParameter("@Method", System.Data.OleDb.OleDbType.VarChar, 50), 
                                  Repository.CreateParameter("@InvoiceNumber", System.Data.OleDb.OleDbType.BigInt, 30), 
                                  Repository.CreateParameter("@Amount", System.Data.OleDb.OleDbType.Decimal, 30));
            // The values are written on every call because the cached parameters may still hold
            // the previous payment's values.
            parameterValues[0].Value = data.CustomerId;
            parameterValues[1].Value = data.Method;
            parameterValues[2].Value = data.InvoiceNumber;
            parameterValues[3].Value = data.Amount;
            // This overload owns its repository and transaction. The Insert(Repository, Payment)
            // overload below does the same work on a caller's repository, without starting or
            // ending a transaction.
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The insert, the identity lookup and the offline change log all run inside
                    // this one transaction, so a failure in any of them rolls back the others too.
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    // ExecuteSP returns the affected row count. If it is 0, no identity is read,
                    // Data stays 0 and data.Id keeps whatever value it had before the call.
                    if (repository.ExecuteSP("Payment_Insert", parameterValues) > 0)
                    {
                        // The identity is read on the same repository, before the commit, so it is
                        // taken in the same connection and transaction as the row just inserted.
                        // The new id is written back onto the payment so the caller's object
                        // matches the stored row.
                        result.Data = this.SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }

                    // In Offline mode each change is logged as an offline change. In this class
                    // the flag is 0 for an insert, 1 for an update and 2 for a delete. The
                    // comparison is ordinal and case-sensitive, so only the exact text Offline
                    // turns logging on.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var ocda = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Saving through the same repository keeps the log entry inside the
                            // insert's transaction, so the two commit or roll back together.
                            ocda.Save(repository, new OfflineChange { TableName = "Payments", ChangedId = data.Id, ChangeFlag = 0 });
                        }
                    }

                    // Nothing is kept until this commit, and an OleDbException anywhere above
                    // skips it.
                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    // Rolling back also drops the offline change entry, if one was saved. Other
                    // exception types are not caught here and leave the method.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public Result<int> Insert(Repository repository, Payment data)
        {
            // Works like Insert(Payment) but on a repository and transaction that the caller owns.
            // ImportAll and SyncOnlinePaymentInsert use it so that many payments share one
            // transaction. It never commits or rolls back, so the caller must do either after
            // checking IsSuccessful.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // This uses the same cache key and parameter layout as Insert(Payment). Whichever
            // overload runs first creates the cached set and the other reuses it, so the two lists
            // must stay identical.
            var parameterValues = Repository.GetCachedParameters("Payment_Insert")
                                  ?? Repository.CacheParameters("Payment_Insert",
                                  Repository.CreateParameter("@CustomerID", System.Data.OleDb.OleDbType.BigInt, 30),
                                  Repository.CreateParameter("@Method", System.Data.OleDb.OleDbType.VarChar, 50),
                                  Repository.CreateParameter("@InvoiceNumber", System.Data.OleDb.OleDbType.BigInt, 30),
                                  Repository.CreateParameter("@Amount", System.Data.OleDb.OleDbType.Decimal, 30));
            parameterValues[0].Value = data.CustomerId;
            parameterValues[1].Value = data.Method;
            parameterValues[2].Value = data.InvoiceNumber;
            parameterValues[3].Value = data.Amount;
            try
            {
                // A count of 0 leaves Data at 0, which the batch callers in this class still treat
                // as a success because IsSuccessful stays true.
                if (repository.ExecuteSP("Payment_Insert", parameterValues) > 0)
                {
                    result.Data = this.SelectIdentity(repository).Data;
                    data.Id = result.Data;
                }

                // The offline change is written through the caller's repository, so it commits or
                // rolls back with the caller's transaction.
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (var ocda = new OfflineChangeDataAccess(AppSettings))
                    {
                        ocda.Save(repository, new OfflineChange { TableName = "Payments", ChangedId = data.Id, ChangeFlag = 0 });
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // Only the result is marked here; undoing the work is left to the caller. The
                // batch methods in this class throw on it and roll back the whole batch.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            
            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public override Result<int> Update(Payment data)
        {
            // Data ends up as the number of rows the update affected. A value of 0 means no
            // payment had the given Id, while IsSuccessful stays true.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // There are five positional parameters, with @Id last, so Payment_Update receives the
            // key after the four data fields. Id is declared Integer here, while CustomerID and
            // InvoiceNumber are BigInt.
            var parameterValues = Repository.GetCachedParameters("Payment_Update")
                                  ?? Repository.CacheParameters("Payment_Update",
                                  Repository.CreateParameter("@CustomerID", System.Data.OleDb.OleDbType.BigInt, 30),
                                  Repository.CreateParameter("@Method", System.Data.OleDb.OleDbType.VarChar, 50),
                                  Repository.CreateParameter("@InvoiceNumber", System.Data.OleDb.OleDbType.BigInt, 30),
                                  Repository.CreateParameter("@Amount", System.Data.OleDb.OleDbType.Decimal, 30),
                                  Repository.CreateParameter("@Id", System.Data.OleDb.OleDbType.Integer, 30));
            parameterValues[0].Value = data.CustomerId;
            parameterValues[1].Value = data.Method;
            parameterValues[2].Value = data.InvoiceNumber;
            parameterValues[3].Value = data.Amount;
            parameterValues[4].Value = data.Id;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The update and its offline change entry share this transaction.
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("Payment_Update", parameterValues);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var ocda = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Flag 1 marks the change as an update, logged under the payment's own
                            // Id.
                            ocda.Save(repository, new OfflineChange { TableName = "Payments", ChangedId = data.Id, ChangeFlag = 1 });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    // The rollback undoes both the update and any offline log row written before
                    // the failure.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public Result<int> Update(Repository repository, Payment data)
        {
            // Transactionless version of Update(Payment) for batch callers that already opened a
            // transaction on the repository. ImportAll and SyncOnlinePaymentUpdate use it.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // This shares the Payment_Update cache entry with Update(Payment), so both parameter
            // lists must stay the same.
            var parameterValues = Repository.GetCachedParameters("Payment_Update")
                                  ?? Repository.CacheParameters("Payment_Update",
                                  Repository.CreateParameter("@CustomerID", System.Data.OleDb.OleDbType.BigInt, 30),
                                  Repository.CreateParameter("@Method", System.Data.OleDb.OleDbType.VarChar, 50),
                                  Repository.CreateParameter("@InvoiceNumber", System.Data.OleDb.OleDbType.BigInt, 30),
                                  Repository.CreateParameter("@Amount", System.Data.OleDb.OleDbType.Decimal, 30),
                                  Repository.CreateParameter("@Id", System.Data.OleDb.OleDbType.Integer, 30));
            parameterValues[0].Value = data.CustomerId;
            parameterValues[1].Value = data.Method;
            parameterValues[2].Value = data.InvoiceNumber;
            parameterValues[3].Value = data.Amount;
            parameterValues[4].Value = data.Id;
            try
            {
                result.Data = repository.ExecuteSP("Payment_Update", parameterValues);
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (var ocda = new OfflineChangeDataAccess(AppSettings))
                    {
                        ocda.Save(repository, new OfflineChange { TableName = "Payments", ChangedId = data.Id, ChangeFlag = 1 });
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // The caller decides whether to roll back; SyncOnlinePaymentUpdate throws on this
                // and rolls back the batch.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            
            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The selected payment.</returns>
        public override Result<Payment> Select(int key)
        {
            // Data starts as an empty Payment. On a miss or an error the caller therefore gets a
            // blank object rather than null, with IsSuccessful false.
            var result = new Result<Payment> { Data = new Payment(), IsSuccessful = true, ReasonForFailure = string.Empty };
            var parameterValues = Repository.GetCachedParameters("Payment_Select")
                                  ?? Repository.CacheParameters("Payment_Select",
                                  Repository.CreateParameter("@PaymentID", System.Data.OleDb.OleDbType.BigInt, 8));
            parameterValues[0].Value = key;
            try
            {
                // This is a read-only lookup, so no transaction is opened.
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("Payment_Select", parameterValues))
                    {
                        // An empty reader is reported as a failure with "Record Not found" rather
                        // than as an OleDb error.
                        if (!dr.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read; any further rows with the same key are
                            // ignored.
                            if (dr.Read())
                            {
                                result.Data = Payment.Create(dr);
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="pagedSearchCriteria">The paged search criteria.</param>
        /// <returns>The selected payment.</returns>
        public override PagedCollectionResult<Payment> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            // PageNumber and PageSize are copied from the criteria at the start, so a failed
            // result still reports the page that was asked for. TotalRows stays 0 unless the count
            // query succeeds.
            var result = new PagedCollectionResult<Payment> { IsSuccessful = true, ReasonForFailure = string.Empty, PageNumber = pagedSearchCriteria.PageNumber, PageSize = pagedSearchCriteria.PageSize, TotalRows = 0 };
            // Two positional parameters, page size first and page number second. SelectAll()
            // shares this same cache entry.
            var parameterValues = Repository.GetCachedParameters("Payment_SelectPaged")
                                  ?? Repository.CacheParameters("Payment_SelectPaged", Repository.CreateParameter("@PageSize", System.Data.OleDb.OleDbType.Integer, 4), Repository.CreateParameter("@PageNumber", System.Data.OleDb.OleDbType.Integer, 4));
            parameterValues[0].Value = pagedSearchCriteria.PageSize;
            parameterValues[1].Value = pagedSearchCriteria.PageNumber;
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // The total row count is fetched first because it is needed both for TotalRows
                    // and for the -1 page size case.
                    var totalRecords = Convert.ToInt32(repository.ExecuteSPReturnScalar("Payment_SelectCount"));
                    // A page size of -1 means all rows: it is replaced by the total count, and the
                    // new value is written back into the caller's criteria object. For example,
                    // 250 payments with PageSize -1 gives PageSize 250, and page 1 then holds all
                    // 250 rows.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRecords;
                    // The size parameter is set again because it may have just changed from -1.
                    parameterValues[0].Value = pagedSearchCriteria.PageSize;
                    using (var dr = repository.ExecuteSPReturnDR("Payment_SelectPaged", parameterValues))
                    {
                        // An empty page is reported as a failure even when TotalRows is above 0,
                        // for example when the page number is past the last page.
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
                                result.Data.Add(Payment.Create(dr));
                                // DoEvents lets the Windows Forms message loop run between rows,
                                // so the UI keeps painting during a long read.
                                Application.DoEvents();
                            }
                        }
                    }

                    // The returned PageSize is the size actually used, so after a -1 request it
                    // shows the total count.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalRecords;
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // On error, any rows already added are cleared, so a failed result never carries a
                // partial page.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>An integer.</returns>
        public override Result<int> Delete(int key)
        {
            // Data is the number of rows deleted, which is 0 when the key matched nothing.
            var result = new Result<int> { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };
            // The initial value given to CreateParameter applies only when the parameter set is
            // first built. Later calls reuse the cached set, which is why the key is assigned
            // again below.
            var parameterValues = Repository.GetCachedParameters("Payment_Delete")
                                  ?? Repository.CacheParameters("Payment_Delete", Repository.CreateParameter("@Id", System.Data.OleDb.OleDbType.BigInt, 4, key));
            parameterValues[0].Value = key;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The delete and its offline entry commit or roll back together.
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("Payment_Delete", parameterValues);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var ocda = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The offline entry uses the key argument with flag 2 for a delete,
                            // because no Payment object is available here.
                            ocda.Save(repository, new OfflineChange { TableName = "Payments", ChangedId = key, ChangeFlag = 2 });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the select identity.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <returns>The select identity.</returns>
        public override Result<int> SelectIdentity(Repository repository)
        {
            // Both Insert overloads call this right after a successful ExecuteSP, on the same
            // repository, so the identity comes from that insert's connection.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                var identity = repository.ExecuteSPReturnScalar("Payment_SelectIdentity");
                // A DBNull scalar becomes 0, so a 0 here can mean either no identity or an
                // identity that could not be read. The conversion uses the current culture.
                result.Data = identity != DBNull.Value ? Convert.ToInt32(identity, System.Globalization.CultureInfo.CurrentCulture) : 0;
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            
            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <returns>The payment collection.</returns>
        public override CollectionResult<Payment> SelectAll()
        {
            // Loads every payment through the paged procedure by asking for page 1 with 100000
            // rows. The object built is a PagedCollectionResult, although the declared return type
            // is CollectionResult.
            var result = new PagedCollectionResult<Payment> { IsSuccessful = true, ReasonForFailure = string.Empty, PageNumber = 1, PageSize = 100000, TotalRows = 0 };

            // This shares the Payment_SelectPaged cache entry with
            // SelectAll(IPagedSearchCriteria): page size is the first parameter and page number
            // the second.
            var parameterValues = Repository.GetCachedParameters("Payment_SelectPaged")
                                  ?? Repository.CacheParameters("Payment_SelectPaged", Repository.CreateParameter("@PageSize", System.Data.OleDb.OleDbType.Integer, 4), Repository.CreateParameter("@PageNumber", System.Data.OleDb.OleDbType.Integer, 4));
            parameterValues[0].Value = 100000;
            parameterValues[1].Value = 1;
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // In this overload the count only fills TotalRows.
                    var totalRecords = Convert.ToInt32(repository.ExecuteSPReturnScalar("Payment_SelectCount"));
                    var pageSize = 100000;
                    pageSize = pageSize != -1 ? pageSize : totalRecords;
                    parameterValues[0].Value = pageSize;
                    using (var dr = repository.ExecuteSPReturnDR("Payment_SelectPaged", parameterValues))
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
                                result.Data.Add(Payment.Create(dr));
                                // Keeps the UI responsive while up to 100000 rows are loaded.
                                Application.DoEvents();
                            }
                        }
                    }

                    result.PageSize = pageSize;
                    result.TotalRows = totalRecords;
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // A failure clears the collection, so callers never get a partial list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the total price.
        /// </summary>
        /// <returns>The total price.</returns>
        public virtual Result<decimal> GetTotalPrice()
        {
            // Data is 0 both on an error and when the procedure returns DBNull. Callers check
            // IsSuccessful to tell the two apart.
            var result = new Result<decimal> { Data = decimal.Zero, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (var repository = new Repository(this.AppSettings.Mdb))
                {
                    var other = repository.ExecuteSPReturnScalar("Payment_TotalPrice");
                    // A DBNull scalar from Payment_TotalPrice is mapped to zero; any other value
                    // is converted with the current culture.
                    result.Data = other != DBNull.Value ? Convert.ToDecimal(other, System.Globalization.CultureInfo.CurrentCulture) : decimal.Zero;
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data = decimal.Zero;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> ImportAll(Collection<Payment> data)
        {
            // On success the result holds the last item's result; on failure Data is forced to 0.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // All items share one transaction, so either every payment is inserted or
                    // updated, or none are.
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    foreach (var item in data)
                    {
                        // Items whose Id already exists in Payments are updated, and the rest are
                        // inserted. A payment with an Id not found in the table is inserted and
                        // gets its new id back from Insert. For example, ids 5 and 9, where only 5
                        // exists, give one update and one insert.
                        result = this.Exists(repository, item).Data ? this.Update(repository, item) : this.Insert(repository, item);
                        Application.DoEvents();
                        if (!result.IsSuccessful)
                        {
                            // A failed item is raised as a plain Exception, which the catch below
                            // turns into a rollback and a failed result.
                            throw new Exception(result.ReasonForFailure);
                        }
                    }

                    // This is reached only when no item failed. An empty collection commits
                    // nothing and returns success with Data 0.
                    repository.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Every exception type is caught here, including the plain Exception thrown
                    // for a failed item, so any error rolls back the whole batch.
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines if this instance exists.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>True if it succeeds, false if it fails.</returns>
        public Result<bool> Exists(Payment data)
        {
            // The query text doubles as the cache key for its single parameter.
            var result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            // This overload puts the column name in brackets while the repository overload below
            // does not, so the two texts are different cache keys and each builds its own
            // parameter.
            var parameterValues = Repository.GetCachedParameters(@" SELECT COUNT([PaymentID]) FROM Payments WHERE PaymentID = @PaymentID")
            ?? Repository.CacheParameters(@" SELECT COUNT([PaymentID]) FROM Payments WHERE PaymentID = @PaymentID", Repository.CreateParameter("@PaymentID", System.Data.OleDb.OleDbType.BigInt, 8));
            // The key is the payment's Id, so a payment that was never saved is looked up under
            // whatever Id it carries, such as 0.
            parameterValues[0].Value = data.Id;
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // Any count above 0 means the payment exists; several matching rows are not
                    // told apart from one.
                    result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(" SELECT COUNT([PaymentID]) FROM Payments WHERE PaymentID = @PaymentID", parameterValues)) > 0;
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            
            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="data">The data.</param>
        /// <returns>True if it succeeds, false if it fails.</returns>
        public Result<bool> Exists(Repository repository, Payment data)
        {
            // Runs on the caller's repository so the check is part of the batch's transaction.
            // Both ImportAll overloads use it to choose between Update and Insert.
            var result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            var parameterValues = Repository.GetCachedParameters(@" SELECT COUNT(PaymentID) FROM Payments WHERE PaymentID = @PaymentID")
                                  ?? Repository.CacheParameters(@" SELECT COUNT(PaymentID) FROM Payments WHERE PaymentID = @PaymentID", Repository.CreateParameter("@PaymentID", System.Data.OleDb.OleDbType.BigInt, 8));
            parameterValues[0].Value = data.Id;
            try
            {
                // Same rule as the other overload: a count above 0 gives true.
                result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(" SELECT COUNT(PaymentID) FROM Payments WHERE PaymentID = @PaymentID", parameterValues)) > 0;
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // ImportAll reads only Data from this result, so an error here sends the item down
                // the insert path.
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> SyncOnlinePaymentInsert(Collection<Payment> data)
        {
            // Inserts every payment with no existence check, so each item always goes to Insert.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // One transaction covers the whole batch, so the first failed insert undoes
                    // all the earlier ones.
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    foreach (var item in data)
                    {
                        // The result is replaced on each pass; on success it holds the last
                        // payment's new id.
                        result = this.Insert(repository, item);
                        Application.DoEvents();
                        if (!result.IsSuccessful)
                        {
                            // Turning the failure into an exception routes it to the catch below,
                            // which rolls everything back.
                            throw new Exception(result.ReasonForFailure);
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (Exception ex)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> SyncOnlinePaymentUpdate(Collection<Payment> data)
        {
            // Same pattern as SyncOnlinePaymentInsert, but with Update for each payment. An update
            // that matches no row counts as a success with Data 0.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    foreach (var item in data)
                    {
                        // Each update writes its own offline change entry when Mode is Offline,
                        // all within this transaction.
                        result = this.Update(repository, item);
                        Application.DoEvents();
                        if (!result.IsSuccessful)
                        {
                            throw new Exception(result.ReasonForFailure);
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (Exception ex)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="paymentids">The paymentids.</param>
        /// <returns>An integer.</returns>
        public Result<int> SyncOnlinePaymentDelete(string paymentids)
        {
            // A null argument does nothing and returns success with Data 0.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    if (paymentids != null)
                    {
                        // The list is comma-separated and each piece is trimmed. For example, "12,
                        // 15" becomes 12 and 15 and produces DELETE FROM Payments WHERE PaymentId
                        // In (12,15).
                        var ids = paymentids.Split(',').Select(id => id.Trim()).ToArray();
                        long parsedId;
                        // Every piece must parse as a long before anything is deleted. "12,x",
                        // "12,,15" and the empty string all fail, because each yields a piece that
                        // does not parse.
                        if (ids.Any(id => !long.TryParse(id, out parsedId)))
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Invalid payment ids";
                        }
                        else
                        {
                            // The trimmed pieces, each checked to parse as a long, are joined back
                            // with commas into the IN list.
                            var sql = string.Format("DELETE FROM Payments WHERE PaymentId In ({0})", string.Join(",", ids));
                            // The transaction starts only after validation, so a rejected list
                            // opens none. Data becomes the number of rows deleted. Unlike Delete,
                            // no offline change entries are logged here.
                            repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                            result.Data = repository.ExecuteQuery(sql);
                            repository.CommitTransaction();
                        }
                    }
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    // Only OleDbException is caught, and the rollback applies to the transaction
                    // started before the query.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="fromPath">The from path.</param>
        /// <returns>The payment collection.</returns>
        public virtual CollectionResult<Payment> SelectAll(string fromPath)
        {
            // Reads payments from a CSV, XLS or XLSX file in two passes. The first checks the
            // header through a DataTable; the second reads the rows through a Repository opened on
            // the file's connection string.
            var result = new CollectionResult<Payment> { Data = new Collection<Payment>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // The extension keeps its leading dot, for example .xlsx. Compared
                // case-insensitively, it decides which connection template is used in both passes.
                var ext = System.IO.Path.GetExtension(fromPath);
                // The settings templates use single quotes, which are swapped for double quotes
                // before the path is put in at {0}. The header check opens a workbook through the
                // Xlsx template, and a CSV file through the Csv template on its folder.
                var connectionString = ext.ToLower().Equals(".csv") ? string.Format(this.AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath)) : string.Format(this.AppSettings.Xlsx.Replace("'", "\""), fromPath);
                var excelSheetName = this.GetExcelSheetNames(connectionString);
                // For a workbook, the first name returned by GetExcelSheetNames is the table read
                // for the header check; for CSV, the file name itself is the table.
                var firstTableName = ext.ToLower().Equals(".csv") ? System.IO.Path.GetFileName(fromPath) : excelSheetName.Data[0];
                var connection = new System.Data.OleDb.OleDbConnection(connectionString);
                // Square brackets quote the table name, so names with spaces or a trailing $ can
                // be used.
                var mySql = string.Format("SELECT * FROM [{0}]", firstTableName);
                var myAdapter = new System.Data.OleDb.OleDbDataAdapter(mySql, connection);
                var dataTable = new System.Data.DataTable();
                // Fill loads the whole sheet, but this pass reads only its column names.
                myAdapter.Fill(dataTable);

                var columns = dataTable.Columns.Cast<System.Data.DataColumn>().Select(dc => dc.ColumnName).ToArray();
                // These names match the columns that CreateTable writes, so a file made by
                // ExportAll passes the seven-column check.
                var importableColumns = new[] { "Id", "Amount", "PaddleNumber", "Method", "InvoiceNumber", "CustomerId", "Express" };
                // With exactly seven columns, each must be one of these names, matched
                // case-sensitively. Any other count above 0 only needs paddlenumber, amount and
                // method, matched case-insensitively. So Id, Amount, PaddleNumber, Method,
                // InvoiceNumber, CustomerId, Express passes the first rule; PaddleNumber, Amount,
                // Method, Notes passes the second; and a seven-column sheet with amount in lower
                // case is rejected.
                if (columns.Count() == importableColumns.Count())
                {
                    foreach (var column in columns)
                    {
                        if (!importableColumns.Contains(column))
                        {
                            throw new Exception("Invalid Format Of Excel file. Please using the correct format of Other Bid Excel sheet to import");
                        }
                    }
                }
                else if (columns.Count() > 0)
                {
                    // Lower-casing the names makes this looser check case-insensitive. Spaces are
                    // not removed, so a header such as Paddle Number does not match.
                    var importableSpacedColumns = dataTable.Columns.Cast<System.Data.DataColumn>().Select(dc => dc.ColumnName.ToLower()).ToArray();
                    if (!importableSpacedColumns.Contains("paddlenumber"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                    }

                    if (!importableSpacedColumns.Contains("amount"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                    }

                    if (!importableSpacedColumns.Contains("method"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                    }
                }
                else
                {
                    // A table with no columns is rejected.
                    throw new Exception("Invalid Format Of Excel file. Please using the correct format of Other Bid Excel sheet to import");
                }

                string query;
                // In the second pass the connection string and query are rebuilt per extension,
                // and .xls files now use the Xls template rather than the Xlsx one used for the
                // header check.
                if (ext != null)
                {
                    if (ext.ToLower().Equals(".csv"))
                    {
                        // For CSV, the folder is the data source and the file name is the table.
                        connectionString = string.Format(this.AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath));
                        query = "SELECT  *  FROM [" + System.IO.Path.GetFileName(fromPath) + "]";
                    }
                    else if (ext.ToLower().Equals(".xls"))
                    {
                        connectionString = string.Format(this.AppSettings.Xls.Replace("'", "\""), fromPath);
                        // The sheet names are fetched again through the XLS connection, and a
                        // failure here is raised with its own reason.
                        var excelSheetNames = this.GetExcelSheetNames(connectionString);
                        if (!excelSheetNames.IsSuccessful)
                        {
                            throw new Exception(excelSheetNames.ReasonForFailure);
                        }

                        // Only the first sheet is imported; any later sheets are ignored.
                        var firstSheetName = excelSheetNames.Data[0];
                        query = string.Format("SELECT  * FROM [{0}]", firstSheetName);
                    }
                    else if (ext.ToLower().Equals(".xlsx"))
                    {
                        connectionString = string.Format(this.AppSettings.Xlsx.Replace("'", "\""), fromPath);
                        var excelSheetNames = this.GetExcelSheetNames(connectionString);
                        if (!excelSheetNames.IsSuccessful)
                        {
                            throw new Exception(excelSheetNames.ReasonForFailure);
                        }

                        var firstSheetName = excelSheetNames.Data[0];
                        query = string.Format("SELECT  * FROM [{0}]", firstSheetName);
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

                // The repository is opened on the file's connection string, not on the application
                // database.
                using (var repository = new Repository(connectionString))
                {
                    using (var dr = repository.ExecuteQueryReturnDR(query))
                    {
                        if (!dr.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // rowCounter is the sheet row number used in error messages; the first
                            // data row is row 2, under the header. It grows only for rows that are
                            // kept, not for skipped blank rows.
                            var rowCounter = 2; // Starting from above the header row
                            while (dr.Read())
                            {
                                try
                                {
                                    // Payment.Create(dr, true) builds the payment from the file's
                                    // row; any exception it throws is handled below with the row
                                    // number.
                                    var payment = Payment.Create(dr, true);
                                    // A row counts as blank only when all six fields are at their
                                    // defaults: Amount, Id, PaddleNumber and InvoiceNumber are
                                    // zero, and FirstName and Method are null. Such rows are left
                                    // out.
                                    if (payment.Amount == decimal.Zero && payment.Id == 0 && payment.FirstName == null && 
                                        payment.PaddleNumber == 0 && payment.InvoiceNumber == 0 && payment.Method == null)
                                    {
                                        // Ignore the blank rows in Excel
                                    }
                                    else
                                    {
                                        result.Data.Add(payment);
                                        rowCounter++;
                                    }
                                }
                                catch (Exception)
                                {
                                    // The message names the row, for example "row (2)" for the
                                    // first data row. Nothing in this loop sets IsSuccessful to
                                    // false, so the check holds, and the plain Exception thrown
                                    // here passes the OleDbException catch and reaches the caller.
                                    result.ReasonForFailure = "The data given in excel file is invalid format of text on sheet's row (" + rowCounter + ")";
                                    if (result.IsSuccessful)
                                    {
                                        throw new Exception(result.ReasonForFailure);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // Provider errors clear the list and return a failed result.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects all customers.
        /// </summary>
        /// <returns>The collection of all Customers.</returns>
        public virtual CollectionResult<Customer> SelectAllCustomers()
        {
            // Loads every customer from CUSTOMERS for the paddle number lookup in ImportAll.
            var result = new CollectionResult<Customer> { Data = new Collection<Customer>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // Only CustomerID, returned as ID, and PaddleNumber come from the table. Every
                    // other column listed is returned as NULL, so the reader has all of these
                    // column names while only two of them carry data.
                    using (var dr = repository.ExecuteQueryReturnDR(
                        @"SELECT [CustomerID] AS ID, NULL AS [FirstName],NULL AS [LastName],NULL AS [MiddleName],NULL AS [Title],
                                   NULL AS [PartnerFirstName],NULL AS [PartnerLastName],NULL AS [PartnerMiddleName],NULL AS [PartnerTitle],
                                   PaddleNumber,NULL AS [TableNumber],NULL AS [Classification],NULL AS [Sponsor],NULL AS [IfExpress],
                                   NULL AS [Address1],NULL AS [Address2],NULL AS [City],NULL AS [Phone],NULL AS [State],NULL AS [Zip],
                                   NULL AS [Payment],NULL AS [Attendee1],NULL AS [Attendee2],NULL AS [Attendee3],NULL AS [Attendee4],NULL AS [Email],NULL AS [Company]
                                    FROM CUSTOMERS"
                        ))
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
                                result.Data.Add(Customer.Create(dr, false));
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="updatecount">The updatecount.</param>
        /// <param name="insertcount">The insertcount.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> ImportAll(
            Collection<Payment> data,
            ref int updatecount,
            ref int insertcount)
        {
            // Validates imported payments and saves them in one transaction, reporting through the
            // ref counters how many were updated and how many inserted.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            int errorOccured = 0;
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    // indexCounter is the 1-based position of the item. The messages add 1 for the
                    // header row, so the first item is reported as row 2.
                    int indexCounter = 0;
                    foreach (var item in data)
                    {
                        indexCounter++;
                        // The imported Id is reset to 0 so the row is saved under a new id. The
                        // Exists check further down then looks up PaymentID 0.
                        item.Id = 0;
                        var importedPayment = item;
                        // SelectAllCustomers opens its own repository and reloads all customers
                        // for every item, outside this transaction. The first customer whose
                        // PaddleNumber equals the item's is used.
                        var customer = this.SelectAllCustomers().Data.Where(
                            candidate => candidate.PaddleNumber.Equals(importedPayment.PaddleNumber)).FirstOrDefault();
                        if (customer != null)
                        {
                            // The customer's id becomes the payment's CustomerId, which is what
                            // Insert stores; the names and paddle number are copied onto the
                            // payment too.
                            importedPayment.PaddleNumber = customer.PaddleNumber;
                            importedPayment.LastName = customer.LastName;
                            importedPayment.FirstName = customer.FirstName;
                            importedPayment.CustomerId = customer.Id;
                            // After trimming and lower-casing, Method must be cash, credit card or
                            // check. So "Credit Card " and "CHECK" are accepted, and "Card" is
                            // rejected.
                            if (importedPayment.Method.ToLower().Trim() == "cash" 
                                || importedPayment.Method.ToLower().Trim() == "credit card" 
                                || importedPayment.Method.ToLower().Trim() == "check")
                            {
                                // OK
                            }
                            else
                            {
                                throw new System.Exception("The Method Name that was entered in sheet's row ( " + (indexCounter + 1) + " ) is invalid!\r\nPlease make sure that is should be any one of the following:\r\n 1.Cash \r\n 2.Credit Card \r\n 3.Check");
                            }

                            // The bidder needs at least one winning bid or other bid with the same
                            // paddle number. Each SelectAllBids and SelectAllOtherBids call reads
                            // the database again, up to three times per list per item. An empty
                            // list reports failure but still has an empty Data collection, so its
                            // count is 0.
                            var winningBidCount = this.SelectAllBids().Data != null && this.SelectAllBids().Data.Count > 0 ? this.SelectAllBids().Data.Where(t => t.PaddleNumber == importedPayment.PaddleNumber).Count() : 0;
                            var otherBidCount = this.SelectAllOtherBids().Data != null && this.SelectAllOtherBids().Data.Count > 0 ? this.SelectAllOtherBids().Data.Where(t => t.PaddleNumber == importedPayment.PaddleNumber).Count() : 0;
                            if (otherBidCount > 0 || winningBidCount > 0)
                            {
                                /////////// OK //////////////
                            }
                            else
                            {
                                throw new System.Exception("The payment record entry in sheet's row ( " + (indexCounter + 1) + " ) cannot be saved as the bidder selected does not have any winning bids or other bids recorded. Bidders must have a winning bid or other bid entry in order to record a payment.");
                            }
                        }
                        else
                        {
                            throw new System.Exception("The PaddleNumber that was entered in sheet's row ( " + (indexCounter + 1) + " ) does not exist!");
                        }

                        // Because Id was reset to 0 above, this checks for PaymentID 0. When such
                        // a row exists, the item updates it and counts as an update; otherwise it
                        // is inserted.
                        if (this.Exists(repository, item).Data)
                        {
                            // The update's result is not checked, so updatecount grows whatever
                            // the row count.
                            this.Update(repository, item);
                            updatecount++;
                        }
                        else
                        {
                            // Insert writes the new id back onto the item and, when Mode is
                            // Offline, adds the offline change entry.
                            var resultOfInsert = this.Insert(repository, item);
                            if (resultOfInsert.IsSuccessful)
                            {
                                insertcount++;
                            }
                            else
                            {
                                errorOccured = 1;
                                if (!resultOfInsert.IsSuccessful)
                                {
                                    // A failed insert is raised as an Exception. It is not an
                                    // OleDbException, so it passes the catch below and reaches the
                                    // caller.
                                    throw new Exception(resultOfInsert.ReasonForFailure);
                                }
                            }
                        }

                        if (!result.IsSuccessful)
                        {
                            throw new Exception(result.ReasonForFailure);
                        }

                        if (errorOccured == 1)
                        {
                            break;
                        }
                    }

                    // The counters are ref parameters and keep any counts from earlier calls
                    // unless the caller resets them. The total is their sum.
                    int totalRecordsImported = updatecount + insertcount;
                    // MessageBox.Show blocks until the user closes it, so the message appears
                    // before the commit and the commit waits for the user.
                    MessageBox.Show(string.Format("{0} records imported successfully", totalRecordsImported));
                    
                    repository.CommitTransaction();
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    // Only OleDbException is caught here. The exceptions thrown above for a paddle
                    // number, method or missing bids leave the method, and by then the counters
                    // have already been increased for the items before them.
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="toPath">The to path.</param>
        /// <param name="isTemplate">True if this is template.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> ExportAll(Collection<Payment> data, string toPath, bool isTemplate)
        {
            // Writes payments to a new table in a CSV, XLS or XLSX file. With isTemplate true,
            // only the empty table with its header row is created.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                var ext = System.IO.Path.GetExtension(toPath);
                string connectionString, tableName;
                if (ext != null)
                {
                    if (ext.ToLower().Equals(".csv"))
                    {
                        connectionString = string.Format(this.AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                        // For CSV, the folder is the data source and the file name is the table,
                        // for example [out.csv]. Since that name has no {0} placeholder, the same
                        // name is used both to create the table and to insert into it.
                        tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                    }
                    else if (ext.ToLower().Equals(".xls"))
                    {
                        connectionString = string.Format(this.AppSettings.Xls.Replace("'", "\""), toPath);
                        // The {0} placeholder is filled differently per step: CreateTable gets
                        // [Payments] and Export gets [Payments$], the $ form naming the sheet just
                        // created.
                        tableName = "[Payments{0}]";
                    }
                    else if (ext.ToLower().Equals(".xlsx"))
                    {
                        connectionString = string.Format(this.AppSettings.Xlsx.Replace("'", "\""), toPath);
                        tableName = "[Payments{0}]";
                    }
                    else
                    {
                        throw new Exception("It Seems the Path / Filename does not have a valid extention");
                    }
                }
                else
                {
                    throw new Exception("It Seems the Path/Filename does not have an extention");
                }

                // The repository is opened on the file's connection, so CREATE TABLE and INSERT go
                // to the spreadsheet or CSV file, not to the application database.
                using (var repository = new Repository(connectionString))
                {
                    try
                    {
                        repository.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                        // Formatting with an empty argument removes the {0} placeholder. A failed
                        // CreateTable is thrown as a plain Exception, which the outer catch turns
                        // into a failed result.
                        result = this.CreateTable(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, string.Empty));
                        if (!result.IsSuccessful)
                        {
                            throw new Exception(result.ReasonForFailure);
                        }

                        if (!isTemplate)
                        {
                            foreach (var item in data)
                            {
                                // The first failed row is thrown as a plain Exception. It passes
                                // the inner OleDbException catch, so RollbackTransaction is not
                                // called for it, and the outer catch sets the failed result.
                                result = this.Export(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, "$"), item);
                                if (!result.IsSuccessful)
                                {
                                    throw new Exception(result.ReasonForFailure);
                                }
                            }
                        }

                        // On success, Data is left as the last Export or CreateTable result's
                        // Data, which is 0.
                        repository.CommitTransaction();
                    }
                    catch (System.Data.OleDb.OleDbException ex)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = ex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches the extension errors and the plain Exceptions thrown inside, and
                // resets Data to 0.
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> CreateTable(Repository repository, string tableName)
        {
            // The CREATE TABLE statement fixes seven columns with the names that SelectAll(string)
            // accepts in its seven-column check. Amount is Currency, and Method holds up to 50
            // characters.
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // tableName is put in as given, so the caller supplies the square brackets.
                repository.ExecuteQuery(string.Format("CREATE TABLE {0} ([Id] Long,[PaddleNumber] Long,[Amount] Currency,[InvoiceNumber] Long,[Express] Bit ,[CustomerId] Long ,[Method] Text ( 50 ))", tableName));
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="data">The data.</param>
        /// <returns>An integer.</returns>
        public virtual Result<int> Export(Repository repository, string tableName, Payment data)
        {
            var result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Single quotes in Method are doubled so the text stays a valid SQL string literal;
            // O'Neil is written as 'O''Neil'. A null Method formats as an empty string, so the
            // cell gets ''.
            var method = data.Method == null ? null : data.Method.Replace("'", "''");
            // The other values are formatted into the SQL text with the invariant culture, so a
            // decimal amount keeps its point. Express, a bool, is written as True or False.
            var values = string.Format(System.Globalization.CultureInfo.InvariantCulture, "([Id],[PaddleNumber],[Amount],[InvoiceNumber],[Express],[CustomerId],[Method]) VALUES ({0},{1},{2},{3},{4},{5},'{6}')", data.Id, data.PaddleNumber, data.Amount, data.InvoiceNumber, data.Express, data.CustomerId, method);
            // The table name stays as {0} here and is filled in by the second Format call below.
            var insert = "INSERT INTO {0} " + values;
            try
            {
                // For example, with table [Payments$] and a payment with Amount 25.50 and Method
                // Cash, the statement inserts 25.50 into Amount and 'Cash' into Method.
                repository.ExecuteQuery(string.Format(insert, tableName));
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // Errors become a failed result, which ExportAll throws on, stopping the export.
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects all other bids.
        /// </summary>
        /// <returns>The collection of all OtherBids.</returns>
        public CollectionResult<OtherBid> SelectAllOtherBids()
        {
            // Loads other bids through Noncatalog_SelectAll. In this class, ImportAll uses the
            // list only for its paddle number counts.
            var result = new CollectionResult<OtherBid> { Data = new Collection<OtherBid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("Noncatalog_SelectAll"))
                    {
                        // No rows gives IsSuccessful false with an empty, non-null Data
                        // collection.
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
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects all bids.
        /// </summary>
        /// <returns>The collection of all Bids.</returns>
        public CollectionResult<Bid> SelectAllBids()
        {
            // Loads winning bids through WinningBid_SelectAll, in the same way as
            // SelectAllOtherBids.
            var result = new CollectionResult<Bid> { Data = new Collection<Bid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("WinningBid_SelectAll"))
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
                                result.Data.Add(Bid.Create(dr, false));
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Payment data access.
        /// </summary>
        /// <returns>The payment collection.</returns>
        public CollectionResult<Payment> SelectAllPayments()
        {
            // Unlike SelectAll(), this reads every payment through Payment_SelectAll, with no page
            // size or count and without yielding to the UI between rows.
            var result = new CollectionResult<Payment> { Data = new Collection<Payment>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("Payment_SelectAll"))
                    {
                        // An empty table reports failure with "Record Not found", as the other
                        // list methods in this class do.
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
                                result.Data.Add(Payment.Create(dr));
                            }
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }
    }
}
