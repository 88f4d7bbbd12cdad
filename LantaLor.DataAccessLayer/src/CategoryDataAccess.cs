/*
 * Reads and writes Category rows in the OleDb database named by AppSettings.Mdb. Each outcome is
 * wrapped in a Result, CollectionResult or PagedCollectionResult that carries IsSuccessful and
 * ReasonForFailure, so an OleDbException is reported rather than thrown, except in Delete(string),
 * which reports nothing. Each operation opens its own Repository, except the overloads that take a
 * Repository, which run on the caller's connection and leave transaction control to the caller.
 * Stored-procedure parameters are looked up in the Repository cache by procedure name and created
 * and cached when none is found; their values are set on every call. Writes that open their own
 * repository run in a ReadCommitted transaction, and Update and Delete(int) also save an
 * OfflineChange entry when AppSettings.Mode is "Offline".
 */
namespace LantaLor.DataAccessLayer
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;
    using LantaLor.BusinessObjects;
    using LantaLor.DataAccessLayer.Abstracts;
    using LantaLor.DataAccessLayer.Contracts;
    using LantaLor.DataAccessLayer.OleDb;
    using LantaLor.BusinessObjects.Contracts;

	/// <summary>
	/// Concrete implementation of different strategy, Category is stored using OleDb Repository
	/// </summary>
	public class CategoryDataAccess : DataAccess<Category, int>, ICategoryDataAccess
	{
        /// <summary>
        ///Constructor
        /// </summary>
        public CategoryDataAccess(AppSettings appSettings)
            :
            base(appSettings)
        {
           //Nothing to execute 
        }

        #region Read - SelectAll

        /// <summary>
        /// Loads every category through Categories_SelectAll and builds each one with
        /// Category.Create from the current reader row.
        /// </summary>
        public override CollectionResult<Category> SelectAll()
        {
            // Data starts as an empty collection so callers can iterate it even on failure; both
            // failure paths clear it, so an OleDbException partway through the read returns no
            // partial list.
            CollectionResult<Category> result = new CollectionResult<Category> { Data = new System.Collections.ObjectModel.Collection<Category>() };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            try
            {
                using (Repository s = new Repository(base.AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = s.ExecuteSPReturnDR("Categories_SelectAll"))
                    {
                        // An empty table is reported as a failure with reason "Record Not found",
                        // not as a successful empty list.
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
                                result.Data.Add(Category.Create(dr));
                                // Pumps the Windows Forms message queue after every row so a long
                                // read does not freeze the UI; event handlers can therefore run in
                                // the middle of the read.
                                Application.DoEvents();
                            }
                        }
                    }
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
        #endregion

        /// <summary>
        /// Adds a category unless one with the same name already exists, inside its own
        /// ReadCommitted transaction. The new identity is written back into data.Id and result.Data
        /// stays 0, so callers read the key from the Category they passed in.
        /// </summary>
        public override Result<int> Insert(Category data)
        {
            Result<int> result = new Result<int> { Data = 0 };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            // Exists uses a different cache key, Categories_SelectCount, with the same single
            // VarChar(60) parameter shape.
            OleDbParameter[] param = Repository.GetCachedParameters("Categories_Insert");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                                             };
                Repository.CacheParameters("Categories_Insert", param);
            }
            param[0].Value = data.Name;

            using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
            {
                try
                {
                    // The duplicate check runs on this same repository after the transaction
                    // begins. If the name exists, nothing is inserted, data.Id keeps its value and
                    // the result is still successful. If Categories_Insert reports at least one
                    // affected row, SELECT @@IDENTITY on the same connection supplies the
                    // generated key; with 0 rows data.Id is kept.
                    dataAccess.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Check Duplicate
                    if (!this.Exists(dataAccess,data).Data)
                        data.Id = dataAccess.ExecuteSP("Categories_Insert", param) > 0 ? Convert.ToInt32(dataAccess.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;
                    
                    // Commit runs even when the duplicate check skipped the insert.
                    dataAccess.CommitTransaction();
                }
                catch (OleDbException ex)
                {                    
                    // Rolls back when the check, the insert, the identity query or the commit
                    // throws, and passes the OleDbException message on as ReasonForFailure.
                    dataAccess.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Same duplicate check and insert as Insert(Category), but on the caller's repository with
        /// no BeginTransaction, commit or rollback, so the caller decides how this step fits into
        /// its wider transaction.
        /// </summary>
        public virtual Result<int> Insert(Repository repository, Category data)
        {
            Result<int> result = new Result<int> { Data = 0 };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            // Shares the cached "Categories_Insert" parameters with the other Insert, so both must
            // build the same single VarChar(60) parameter.
            OleDbParameter[] param = Repository.GetCachedParameters("Categories_Insert");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                                             };
                Repository.CacheParameters("Categories_Insert", param);
            }
            param[0].Value = data.Name;

            try
            {
                // Check Duplicate
                if (!this.Exists(repository, data).Data)
                    data.Id = repository.ExecuteSP("Categories_Insert", param) > 0 ? Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;

                // The success path returns here; the final return is reached only after an
                // OleDbException.
                return result;
            }
            catch (OleDbException ex)
            {
                // Failure is reported through the result only, and no rollback happens here; the
                // caller owns the transaction and must roll it back if needed.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        #region "Validation"

        /// <summary>
        /// Counts categories named data.Name through Categories_SelectCount on a newly opened
        /// repository; any count above 0 means the name exists. A null scalar converts to 0 and so
        /// reads as not existing.
        /// </summary>
        public virtual Result<bool> Exists(Category data)
        {
            Result<bool> result = new Result<bool> {Data = false};
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            OleDbParameter[] param = Repository.GetCachedParameters("Categories_SelectCount");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                                             };
                Repository.CacheParameters("Categories_SelectCount", param);
            }
            param[0].Value = data.Name;

            try
            {
                using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
                {
                    result.Data = (Convert.ToInt32(dataAccess.ExecuteSPReturnScalar("Categories_SelectCount", param)) > 0);
                }
            }
            catch (OleDbException ex)
            {
                // On error Data is false together with IsSuccessful false, so check IsSuccessful
                // before reading false as "name is free".
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Same count check as Exists(Category) but on the caller's repository, which lets Insert
        /// run it inside its own transaction.
        /// </summary>
        public virtual Result<bool> Exists(Repository repository, Category data)
        {
            Result<bool> result = new Result<bool> { Data = false };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            OleDbParameter[] param = Repository.GetCachedParameters("Categories_SelectCount");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                                             };
                Repository.CacheParameters("Categories_SelectCount", param);
            }
            param[0].Value = data.Name;

            try
            {
                result.Data = (Convert.ToInt32(repository.ExecuteSPReturnScalar("Categories_SelectCount", param)) > 0);
                return result;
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
        /// Deletes by name with an inline SQL statement instead of a stored procedure; a null name
        /// does nothing and no transaction is started.
        /// </summary>
        public void Delete(string sCategoryName)
        {
            using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
            {
                try
                {
                    if(sCategoryName !=null)
                    {
                        // Single quotes are doubled so the name stays inside the SQL literal, e.g.
                        // Kid's becomes 'Kid''s'.
                        string query = string.Format("DELETE FROM Categories WHERE Category = '{0}' ", sCategoryName.Replace("'", "''"));

                        dataAccess.BeginTransaction(IsolationLevel.ReadCommitted);
                        dataAccess.ExecuteQuery(query);
                        dataAccess.CommitTransaction();
                    }
                }
                catch (OleDbException)
                {
                    // The exception is not rethrown after the rollback, and the method returns
                    // nothing, so callers get no indication of success, failure or how many rows
                    // were removed.
                    dataAccess.RollbackTransaction();
                }
            }
        }

        #endregion

        /// <summary>
        /// List all the records in the CategoryS table.
        /// </summary>
        /// <returns>CategoryS data</returns>
        public override PagedCollectionResult<Category> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            // Returns one page of categories from Category_SelectAll together with the total row
            // count from Category_SelectCount.
            PagedCollectionResult<Category> result = new PagedCollectionResult<Category>();
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;
            // PageNumber and PageSize are echoed from the criteria up front so a failed call still
            // reports what was requested; PageSize is set again after a successful read.
            result.PageNumber = pagedSearchCriteria.PageNumber;
            result.PageSize = pagedSearchCriteria.PageSize;
            result.TotalRows = 0;

            OleDbParameter[] param = Repository.GetCachedParameters("Category_SelectAll");

            if (param == null)
            {
                param = new OleDbParameter[] {Repository.CreateParameter("@PageSize", OleDbType.Integer,4),
                                              Repository.CreateParameter("@PageNumber", OleDbType.Integer,4)};

                Repository.CacheParameters("Category_SelectAll", param);
            }
            param[0].Value = pagedSearchCriteria.PageSize;
            param[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (Repository s = new Repository(base.AppSettings.Mdb))
                {
                    // get count
                    int count = Convert.ToInt32(s.ExecuteSPReturnScalar("Category_SelectCount"));

                    // A PageSize of -1 asks for every row, so it becomes the total count; with 42
                    // categories, -1 becomes 42 and a single page holds all of them. This also
                    // overwrites pagedSearchCriteria.PageSize, and the caller sees the new value.
                    pagedSearchCriteria.PageSize = (pagedSearchCriteria.PageSize != -1) ? pagedSearchCriteria.PageSize : count;
                    // Rebinds @PageSize because the value bound earlier may have been -1.
                    param[0].Value = pagedSearchCriteria.PageSize;

                    // able to list the data
                    using (OleDbDataReader dr = s.ExecuteSPReturnDR("Category_SelectAll", param))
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
                                // Rows here are built with Category.CreateV1, whereas SelectAll()
                                // uses Category.Create.
                                result.Data.Add(Category.CreateV1(dr));
                                Application.DoEvents();
                            }
                        }
                    }
                    result.PageSize = pagedSearchCriteria.PageSize;
                    // TotalRows is the full table count, not the number of rows on this page; it
                    // stays 0 if the count or the read throws.
                    result.TotalRows = count;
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

        #region Read - Select 

        /// <summary>
        /// Reads one category through Category_SelectCell and returns it as Data. When no row
        /// matches, Data is the blank Category created up front and IsSuccessful is false.
        /// </summary>
        public override Result<Category> Select(int key)
        {
            Result<Category> result = new Result<Category> { Data = new Category() };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            OleDbParameter[] param = Repository.GetCachedParameters("Category_SelectCell");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@Name", OleDbType.VarChar, 60)
                                             };
                Repository.CacheParameters("Category_SelectCell", param);
            }
            param[0].Value = key;

            try
            {
                using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = dataAccess.ExecuteSPReturnDR("Category_SelectCell", param))
                    {
                        if (!dr.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read; any further rows are ignored.
                            if (dr.Read())
                            {
                                result.Data = Category.CreateV1(dr);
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

        #endregion

        #region Validate - IsTagExists

        /// <summary>
        /// Checks by name with an inline query and sets Data to whether any row matched. Data
        /// starts true, so after an OleDbException it stays true while IsSuccessful is false.
        /// </summary>
        public virtual Result<bool> IsTagExists(string sCategoryName)
        {
            Result<bool> result = new Result<bool> { Data = true };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            // A null name is searched as an empty string, and quotes are doubled as in
            // Delete(string).
            string query = "SELECT Category FROM Categories WHERE [Category] = '" + (sCategoryName ?? string.Empty).Replace("'", "''") + "'; ";
            try
            {
                using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = dataAccess.ExecuteQueryReturnDR(query))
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

        #endregion

        #region Update - Update

        /// <summary>
        /// Sets the name of the row with data.Id and returns the affected-row count as Data, e.g. 0
        /// when no row has that Id.
        /// </summary>
        public override Result<int> Update(Category data)
        {
            Result<int> result = new Result<int> { Data = 0 };
            result.IsSuccessful = true;
            result.ReasonForFailure = string.Empty;

            OleDbParameter[] param = Repository.GetCachedParameters("Category_Update");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                                                Repository.CreateParameter("@Id", OleDbType.Integer, 4)
                                             };
                Repository.CacheParameters("Category_Update", param);
            }
            param[0].Value = data.Name;
            param[1].Value = data.Id;

            using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
            {
                try
                {
                    dataAccess.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = dataAccess.ExecuteSP("Category_Update", param);

                    // Mode must equal "Offline" exactly, case included, for the change to be
                    // logged. The entry is saved through the open repository before the commit.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // Update the data in offline-change
                        using (OfflineChangeDataAccess offlineChangeDA = new OfflineChangeDataAccess(base.AppSettings))
                        {
                            offlineChangeDA.Save(dataAccess, new OfflineChange { TableName = "Categories", ChangedId = data.Id, ChangeFlag = OfflineChangeFlag.Update });
                        }
                    }
                    dataAccess.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // An OleDbException from the update, the offline log or the commit rolls back
                    // this repository's transaction and is reported in the result.
                    dataAccess.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }

        #endregion

        #region Remove - Delete

        /// <summary>
        /// Removes the category with the given key through Category_Delete and returns the
        /// affected-row count as Data. In offline mode it also saves an OfflineChange with
        /// ChangeFlag Delete and ChangedId set to the key before committing.
        /// </summary>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int> { Data = 0 };
            result.ReasonForFailure = string.Empty;
            result.IsSuccessful = true;

            OleDbParameter[] param = Repository.GetCachedParameters("Category_Delete");
            if (param == null)
            {
                param = new OleDbParameter[] {
                                                Repository.CreateParameter("@Name", OleDbType.VarChar, 60,key)
                                             };
                Repository.CacheParameters("Category_Delete", param);
            }
            // The key is bound on every call because the parameter array may come from the cache.
            param[0].Value = key;

            using (Repository dataAccess = new Repository(base.AppSettings.Mdb))
            {
                try
                {
                    dataAccess.BeginTransaction(IsolationLevel.ReadCommitted);

                    // remove the data from the table
                    result.Data = dataAccess.ExecuteSP("Category_Delete", param);

                   if (AppSettings.Mode.Equals("Offline"))
                    {
                        // record the deletion in offline-change
                        using (OfflineChangeDataAccess offlineChangeDA = new OfflineChangeDataAccess(base.AppSettings))
                        {
                            offlineChangeDA.Save(dataAccess, new OfflineChange { TableName = "Categories", ChangedId = key, ChangeFlag = OfflineChangeFlag.Delete });
                        }
                    }
                    dataAccess.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Rolls back the delete and any offline entry step that failed, and reports
                    // the OleDbException message; Data stays 0 if ExecuteSP itself threw.
                    dataAccess.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        #endregion

    }
}
