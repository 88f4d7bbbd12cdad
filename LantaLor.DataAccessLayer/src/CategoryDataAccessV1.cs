/*
 * Data access for product categories in an Access-style database reached through OleDb, returning
 * every outcome as a Result, CollectionResult or PagedCollectionResult instead of throwing on
 * OleDbException. Each method builds its own Repository from AppSettings.Mdb, except the Insert
 * and Exists overloads that take a caller's Repository so they can share its connection and
 * transaction. Parameter arrays come from a static cache on Repository keyed by procedure name and
 * are created on first use, so every call must overwrite each parameter's Value before executing.
 * Update and Delete also log an OfflineChange inside the same transaction when the application
 * runs in Offline mode.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Category rows are keyed by their name string, which is the second generic argument passed to
    /// DataAccessV1.
    /// </summary>
    public class CategoryDataAccessV1 : DataAccessV1<Category, string>, ICategoryDataAccessV1
    {
        #region Constructors

        /// <summary>
        /// AppSettings supplies the database path (Mdb) and the Mode string that Update and Delete
        /// check.
        /// </summary>
        public CategoryDataAccessV1(AppSettings appSettings)
            : base(appSettings)
        {
        }

        #endregion Constructors

        #region Methods

        #region Select_Data

        /// <summary>
        /// Reads every category through Category.Create, while the paged SelectAll and Select build
        /// rows with Category.CreateV1 instead.
        /// </summary>
        public override CollectionResult<Category> SelectAll()
        {
            // Starts out successful and empty; only the no-rows and exception branches turn it
            // into a failure.
            var oCollectionResult = new CollectionResult<Category> {Data = new Collection<Category>(), IsSuccessful = true, ReasonForFailure = string.Empty};

            try
            {
                // The Repository is created inside the try, so an OleDbException thrown while
                // opening it becomes a failed result instead of escaping.
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // An empty table counts as a failure with "Record Not found", not as a
                    // successful empty collection.
                    using (var dr = repository.ExecuteSPReturnDR("Categories_SelectAll"))
                        if (!dr.HasRows)
                        {
                            oCollectionResult.Data.Clear();
                            oCollectionResult.IsSuccessful = false;
                            oCollectionResult.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dr.Read())
                            {
                                oCollectionResult.Data.Add(Category.Create(dr));
                                // Pumps the Windows Forms message loop after each row so the UI
                                // keeps responding during a long read.
                                Application.DoEvents();
                            }
                        }
                }
            }
            catch (OleDbException exception)
            {
                // Rows read before the error are discarded, so a failed result never carries
                // partial data.
                oCollectionResult.Data.Clear();

                oCollectionResult.IsSuccessful = false;
                oCollectionResult.ReasonForFailure = exception.Message;
            }

            return oCollectionResult;
        }

        #endregion

        #region Insert_Data

        /// <summary>
        /// Runs the duplicate check, the insert and the identity read in one ReadCommitted
        /// transaction on a single connection. The returned Result carries no data; callers read
        /// the new key from data.Id.
        /// </summary>
        public override Result<string> Insert(Category data)
        {
            var result = new Result<string>() {Data = null, IsSuccessful = true, ReasonForFailure = string.Empty};

            // The "Categories_Insert" cache entry is shared with the overload that takes a
            // Repository, so both fill the same array.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Categories_Insert");

            if (parameters == null)
            {
                var newparameters = new[]
                {
                    Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                };

                // Later calls get this same array back, which is why Value is assigned after the
                // cache lookup rather than when the parameter is created.
                Repository.CacheParameters("Categories_Insert", newparameters);
                parameters = newparameters;
            }

            // Name is bound to a 60-character VarChar parameter, the same width Update and Select
            // use for this value.
            parameters[0].Value = data.Name;


            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Exists runs on this repository so it sees the open transaction. If Exists
                    // itself fails, its Data is false and the insert is still attempted.
                    if (!Exists(repository, data).Data)
                    {
                        // @@IDENTITY is read on the same connection right after the insert, giving
                        // the key generated for that row. Example: one affected row and identity
                        // 42 set data.Id to 42. Zero affected rows, or a name that already exists,
                        // leave data.Id unchanged, and the result still reports success.
                        data.Id = repository.ExecuteSP("Categories_Insert", parameters) > 0 ? Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;
                    }
                    // Commits even when the duplicate check skipped the insert, which ends the
                    // transaction cleanly.
                    repository.CommitTransaction();
                }
                catch (OleDbException exception)
                {
                    // Rolls back the whole unit, including any row inserted before an identity
                    // read failed.
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }


        /// <summary>
        /// Same steps as Insert(Category), but it neither begins, commits nor rolls back.
        /// Transaction control stays with the caller who owns the repository, and on an
        /// OleDbException only the result is marked failed.
        /// </summary>
        public virtual Result<string> Insert(Repository repository, Category data)
        {
            var result = new Result<string>() {Data = null, IsSuccessful = true, ReasonForFailure = string.Empty};

            OleDbParameter[] parameters = Repository.GetCachedParameters("Categories_Insert");

            if (parameters == null)
            {
                var newparameters = new[]
                {
                    Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                };

                Repository.CacheParameters("Categories_Insert", newparameters);
                parameters = newparameters;
            }

            parameters[0].Value = data.Name;

            try
            {
                // An existing name skips the insert silently, leaving data.Id as it was.
                if (!Exists(repository, data).Data)
                {
                    data.Id = repository.ExecuteSP("Categories_Insert", parameters) > 0 ? Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY")) : data.Id;
                }
            }
            catch (OleDbException exception)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }


        #endregion        

        #region Delete_Data

        /// <summary>
        /// Delete Category
        /// </summary>
        /// <param name="sCategoryName">A string referencing to Category Name.</param>
        public void DeleteV1(string sCategoryName)
        {
            // Deletes by name with inline SQL and reports nothing back: no return value and no
            // error result.
            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // A null name skips the query and the transaction entirely.
                    if (sCategoryName != null)
                    {
                        // Single quotes are doubled so the name stays inside the SQL literal; for
                        // example, Kids' Toys becomes Kids'' Toys.
                        string query = string.Format(
                            "DELETE FROM Categories WHERE Category = '{0}' ", sCategoryName.Replace("'", "''"));

                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        repository.ExecuteQuery(query);
                        repository.CommitTransaction();
                    }
                }
                catch (OleDbException exception)
                {
                    // The message is captured only in a local variable. After the rollback the
                    // method returns normally, so the caller cannot tell the delete failed.
                    var error = exception.Message;
                    repository.RollbackTransaction();
                }
            }
        }

        #endregion

        #region Selecthelpers

        /// <summary>
        /// Checks if the provided data exists in the collection.
        /// </summary>
        /// <param name="data">A representation of a data that might exist.</param>
        /// <returns>If the data exists, a value of true. Otherwise, false.</returns>
        public virtual Result<bool> Exists(Category data)
        {
            // Data starts false, so an error also reads as "does not exist"; callers should check
            // IsSuccessful as well.
            var result = new Result<bool>() {Data = false, IsSuccessful = true, ReasonForFailure = string.Empty};

            // Shares the "Categories_SelectCount" cache entry with the Repository overload of
            // Exists.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Categories_SelectCount");

            if (parameters == null)
            {
                var newparameters =
                    new[] {
                                    Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                                    };

                Repository.CacheParameters("Categories_SelectCount", newparameters);
                parameters = newparameters;
            }

            parameters[0].Value = data.Name;


            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // Opens a repository of its own, so it does not see rows left uncommitted by
                    // another repository's transaction. Any count above zero means the name
                    // exists, for example 1 gives true.
                    result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Categories_SelectCount",
                                                                                   parameters)) > 0;
                }
            }
            catch (OleDbException exception)
            {
                // Forces false so a failed check never reports the category as present.
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }


        /// <summary>
        /// Counts rows on the caller's repository, so it runs inside whatever transaction the
        /// caller has open. Used by both Insert overloads.
        /// </summary>
        public virtual Result<bool> Exists(Repository repository, Category data)
        {
            var result = new Result<bool>() {Data = false, IsSuccessful = true, ReasonForFailure = string.Empty};

            OleDbParameter[] parameters = Repository.GetCachedParameters("Categories_SelectCount");

            if (parameters == null)
            {
                var newparameters =
                    new[] {
                                    Repository.CreateParameter("@Category", OleDbType.VarChar, 60)
                                    };

                Repository.CacheParameters("Categories_SelectCount", newparameters);
                parameters = newparameters;
            }

            parameters[0].Value = data.Name;


            try
            {
                // The scalar count is converted with Convert.ToInt32 and compared with zero, the
                // same way as in the other Exists overload.
                result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Categories_SelectCount",
                                                                               parameters)) > 0;
            }
            catch (OleDbException exception)
            {
                // Forces false, so an Insert that relies on this result goes on to attempt its
                // insert.
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        #endregion

        #region Others

        /// <summary>
        /// Fetches one page of categories. A PageSize of -1 means every row on a single page. The
        /// count query runs before the page query on the same repository.
        /// </summary>
        public override PagedCollectionResult<Category> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            var pagedResult = new PagedCollectionResult<Category>();
            pagedResult.IsSuccessful = true;
            pagedResult.ReasonForFailure = string.Empty;
            // Echoes the requested page now, so a failed result still reports which page was asked
            // for.
            pagedResult.PageNumber = pagedSearchCriteria.PageNumber;
            pagedResult.PageSize = pagedSearchCriteria.PageSize;
            pagedResult.TotalRows = 0;

            // Cached under "Category_SelectAll" (singular), separate from the
            // "Categories_SelectAll" procedure the unpaged SelectAll uses. The order PageSize then
            // PageNumber must match the procedure's parameter order.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Category_SelectAll");

            if (parameters == null)
            {
                var newparameters = new[]
                                        {
                                            Repository.CreateParameter("@PageSize",
                                                                       OleDbType.Integer, 4),
                                            Repository.CreateParameter("@PageNumber",
                                                                       OleDbType.Integer, 4)
                                        };

                Repository.CacheParameters("Category_SelectAll", newparameters);
                parameters = newparameters;
            }

            parameters[0].Value = pagedSearchCriteria.PageSize;
            parameters[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // Counts all rows up front. The count becomes TotalRows and stands in for
                    // PageSize when every row is requested.
                    int totalRowCount = Convert.ToInt32(repository.ExecuteSPReturnScalar("Category_SelectCount"));
                    // This writes back into the caller's criteria object. Example: with 37 rows
                    // and PageSize -1, the criteria PageSize becomes 37, so page 1 returns all 37
                    // rows.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1
                                                       ? pagedSearchCriteria.PageSize
                                                       : totalRowCount;
                    // Value is set again because PageSize may have just changed from -1 to the row
                    // count.
                    parameters[0].Value = pagedSearchCriteria.PageSize;

                    // A page number past the last page returns no rows and so becomes a "Record
                    // Not found" failure.
                    using (var dr = repository.ExecuteSPReturnDR("Category_SelectAll", parameters))
                        if (!dr.HasRows)
                        {
                            pagedResult.Data.Clear();
                            pagedResult.IsSuccessful = false;
                            pagedResult.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dr.Read())
                            {
                                // Rows are built with CreateV1, which expects the column layout
                                // returned by "Category_SelectAll".
                                pagedResult.Data.Add(Category.CreateV1(dr));
                                Application.DoEvents();
                            }
                        }

                    // Both fields are set only on success. After an exception, PageSize stays at
                    // the requested value (possibly -1) and TotalRows stays 0.
                    pagedResult.PageSize = pagedSearchCriteria.PageSize;
                    pagedResult.TotalRows = totalRowCount;
                }
            }
            catch (OleDbException exception)
            {
                pagedResult.Data.Clear();

                pagedResult.IsSuccessful = false;
                pagedResult.ReasonForFailure = exception.Message;
            }

            return pagedResult;
        }

        /// <summary>
        /// Looks up one category by name. When nothing matches, Data holds a default Category
        /// rather than null, and IsSuccessful is false.
        /// </summary>
        public override Result<Category> Select(string key)
        {
            // Pre-filling Data with a new Category spares callers a null check on the not-found
            // and error paths.
            var oResult = new Result<Category> {Data = new Category(), IsSuccessful = true, ReasonForFailure = string.Empty};

            OleDbParameter[] parameters = Repository.GetCachedParameters("Category_SelectCell");

            if (parameters == null)
            {
                OleDbParameter[] newparameters = {


                                                     Repository.CreateParameter("@Name", OleDbType.VarChar, 60)
                                                 };

                Repository.CacheParameters("Category_SelectCell", newparameters);
                parameters = newparameters;
            }
            // The key is bound as a 60-character VarChar, matching the width used for names
            // elsewhere in this class.
            parameters[0].Value = key;

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    using (var dr = repository.ExecuteSPReturnDR("Category_SelectCell", parameters))
                        if (!dr.HasRows)
                        {
                            oResult.IsSuccessful = false;
                            oResult.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read; any further matches are ignored.
                            if (dr.Read())
                            {
                                oResult.Data = Category.CreateV1(dr);
                            }
                        }
                }
            }
            catch (OleDbException exception)
            {
                oResult.IsSuccessful = false;
                oResult.ReasonForFailure = exception.Message;
            }

            return oResult;
        }

        /// <summary>
        /// Checks whether a category name exists using inline SQL instead of a stored procedure,
        /// and opens its own repository.
        /// </summary>
        public virtual Result<bool> IsTagExists(string sCategoryName)
        {
            // Data starts true and is left true when the query fails, so check IsSuccessful before
            // trusting it.
            var oResult = new Result<bool> {Data = true, IsSuccessful = true, ReasonForFailure = string.Empty};

            // A null name becomes an empty string, so the query looks for an empty category name;
            // quotes are doubled as in DeleteV1.
            string query = "SELECT Category FROM Categories " + "WHERE [Category] = '" + (sCategoryName ?? string.Empty).Replace("'", "''") + "'; ";

            try
            {
                using (var repository = new Repository(AppSettings.Mdb))
                {
                    // Only HasRows is consulted; no row is read.
                    using (var dr = repository.ExecuteQueryReturnDR(query))
                        oResult.Data = dr.HasRows;
                }
            }
            catch (OleDbException exception)
            {
                oResult.IsSuccessful = false;
                oResult.ReasonForFailure = exception.Message;
            }

            return oResult;
        }

        #endregion

        #region Update_Data

        public override Result<string> Update(Category data)
        {
            var result = new Result<string>() {Data = null, IsSuccessful = true, ReasonForFailure = string.Empty};

            // The array order must match the procedure: the Name value first, the HdnName value
            // second.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Categories_Update");

            if (parameters == null)
            {
                var newparameters = new[]
                {
                    Repository.CreateParameter("@ItemName", OleDbType.VarChar, 60),
                    Repository.CreateParameter("@HdnItemName", OleDbType.VarChar, 60)

                };

                Repository.CacheParameters("Categories_Update", newparameters);
                parameters = newparameters;
            }

            parameters[0].Value = data.Name;
            parameters[1].Value = data.HdnName;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Result.Data holds whatever string ExecuteSPV1 returns for the procedure.
                    result.Data = repository.ExecuteSPV1("Categories_Update", parameters);

                    // The Mode comparison uses string.Equals, so it is case-sensitive: "offline"
                    // would not log a change.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var offlineChangeManager = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Saved on the same repository so the change record commits or rolls
                            // back with the update. ChangeFlag 1 is the value this class writes
                            // for updates, keyed by HdnName.
                            offlineChangeManager.Save(repository,
                                                      new OfflineChange
                                                          {
                                                              TableName = "Categories",
                                                              ChangedIdV1 = data.HdnName,
                                                              ChangeFlag = 1
                                                          });
                        }
                    }


                    repository.CommitTransaction();
                }
                catch (OleDbException exception)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = exception.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes by name through a stored procedure inside a transaction and, in Offline mode,
        /// logs the deletion with ChangeFlag 2 in that same transaction.
        /// </summary>
        public override Result<string> Delete(string key)
        {
            var oResult = new Result<string> {Data = null, ReasonForFailure = string.Empty, IsSuccessful = true};

            OleDbParameter[] parameters = Repository.GetCachedParameters("Category_Delete");

            if (parameters == null)
            {
                // The key passed here only seeds the first creation. Because the array is cached,
                // the next statement still has to set Value on every call.
                OleDbParameter[] newparameters =
                    {
                        Repository.CreateParameter("@Name", OleDbType.VarChar, 60, key)
                    };

                Repository.CacheParameters("Category_Delete", newparameters);
                parameters = newparameters;
            }

            parameters[0].Value = key;

            using (var repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // Result.Data holds the string ExecuteSPV1 returns. A missing name is not
                    // treated specially; success depends only on the absence of an OleDbException.
                    oResult.Data = repository.ExecuteSPV1("Category_Delete", parameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (var offlineChangeManager = new OfflineChangeDataAccess(AppSettings))
                        {
                            // ChangeFlag 2 marks a delete, against 1 in Update. The deleted name
                            // is stored as ChangedIdV1.
                            offlineChangeManager.Save(repository,
                                                      new OfflineChange
                                                          {
                                                              TableName = "Categories",
                                                              ChangedIdV1 = key,
                                                              ChangeFlag = 2
                                                          });
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (OleDbException exception)
                {
                    repository.RollbackTransaction();

                    oResult.IsSuccessful = false;
                    oResult.ReasonForFailure = exception.Message;
                }
            }

            return oResult;
        }

        #endregion

        #endregion
    }
}
