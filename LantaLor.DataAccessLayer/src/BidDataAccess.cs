/*
 * Reads and writes bid rows in the database over OleDb, mostly through stored procedures.
 * Repository caches each procedure's parameter array by name, and every call reuses it with fresh
 * values. It also moves bids to and from CSV and Excel files by giving Repository a file
 * connection string in place of the database one. Single-entity methods open their own repository
 * and transaction, while overloads that take a Repository run inside the caller's unit of work,
 * which lets ImportAll and the sync methods batch many rows. Most methods turn an OleDbException
 * into a failed Result; some plain exceptions escape to the caller.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Abstracts;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using System;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using System.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using LantaLor.BusinessObjects.Contracts;
using System.Globalization;
using System.Windows.Forms;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Holds all CRUD operation for a specific DataBase type objects
    /// </summary>
    public class BidDataAccess : DataAccess<Bid, int>, IBidDataAccess
    {
        /// <summary>
        /// Initialized the new instance of <see cref="DataAccess<Bid,int>"/> with Appsettings.
        /// </summary>
        /// <param name="appSettings">Holds the <see cref="BusinessObjects.AppSettings"/>.</param>
        public BidDataAccess(AppSettings appSettings) : base(appSettings)
        { }

        /// <summary>
        /// Insert a new <see cref="Bid"/> in to database
        /// </summary>
        /// <param name="data">Holds the <see cref="Bid"/></param> 
        /// <returns>Returns the <see cref="Result<int>"/></returns>
        public override Result<int> Insert(Bid data)
        {
            // The result starts as success with Data 0. Data becomes the new identity only when
            // the procedure reports affected rows, so success with Data 0 means no row was added.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Initialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_Insert");
            // The array is cached under Bid_Insert and shared with the Insert overload that takes
            // a Repository. Whichever runs first builds the array the other reuses, so both must
            // declare the same four parameters in the same order. Only the values are reset on
            // each call.
            if (sqlParameters == null)
            {
                // OleDb binds parameters by position, not by name, so this order must match the
                // order in which Bid_Insert declares its parameters.
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@ItemID", OleDbType.Integer,30),
                    Repository.CreateParameter("@CustomerID", OleDbType.Integer,30),
                    Repository.CreateParameter("@Price", OleDbType.VarChar,30),
                    Repository.CreateParameter("@Activity", OleDbType.VarChar,10)
                };
                Repository.CacheParameters("Bid_Insert", sqlParameters);
            }

            //Assign the values to the parameters object
            sqlParameters[0].Value = data.ItemId;
            sqlParameters[1].Value = data.CustomerId;
            sqlParameters[2].Value = data.Price;
            sqlParameters[3].Value = string.IsNullOrEmpty(data.Activity) ? data.Activity : data.Activity.Replace("'", "'");

            //Intializing the Unit Of Work
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                // The insert, the identity lookup and the offline record share one transaction,
                // which commits only if none of them throws an OleDbException.
                try
                {
                    //Configure the Unit of Work properties      
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executing the Stored Procedure
                    if (repository.ExecuteSP("Bid_Insert", sqlParameters) > 0)
                    {
                        // The identity is read through the same repository, so it belongs to this
                        // insert on this connection. It is written back into the caller's Bid, so
                        // after a successful call data.Id holds the stored row's key.
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }

                    #region Offline Changes
                    // String.Equals compares ordinally and with case, so only the exact text
                    // Offline turns on change tracking.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The change record is saved through this method's repository before
                            // CommitTransaction, so it commits or rolls back together with the
                            // bid. ChangedId takes whatever data.Id holds, which is the new
                            // identity when a row was inserted.
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Bids", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Add });
                        }
                    }
                    #endregion

                    //Commit the Unit of Work
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    // Only OleDbException is handled here. Any other exception type propagates to
                    // the caller after the using block disposes the repository.
                    repository.RollbackTransaction();

                    // The provider's message becomes ReasonForFailure. Data keeps its last value,
                    // which is 0 unless the failure came after the identity lookup had already
                    // filled it.
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Insert all <see cref="Bid"/> in to database
        /// </summary>
        /// <param name="repository">Holds the Unit Of Work<see cref="Repository"/>.</param> 
        /// <param name="data">Holds the <see cref="Bid"/></param> 
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> Insert(Repository repository, Bid data)
        {
            // Runs inside the caller's unit of work. It never begins, commits or rolls back a
            // transaction, so ImportAll and SyncOnlineBidInsert can group many inserts and commit
            // them together.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Initialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_Insert");
            // This overload shares the Bid_Insert cache entry with the single-argument Insert, so
            // the two must keep identical parameter layouts.
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@ItemID", OleDbType.Integer,30),
                    Repository.CreateParameter("@CustomerID", OleDbType.Integer,30),
                    Repository.CreateParameter("@Price", OleDbType.VarChar,30),
                    Repository.CreateParameter("@Activity", OleDbType.VarChar,10)
                };
                Repository.CacheParameters("Bid_Insert", sqlParameters);
            }

            //Assign the values to the parameters object
            sqlParameters[0].Value = data.ItemId;
            sqlParameters[1].Value = data.CustomerId;
            sqlParameters[2].Value = data.Price;
            // A null Activity is sent as DBNull.Value, so the procedure receives a database NULL
            // instead of a parameter with no value.
            sqlParameters[3].Value = (object)data.Activity ?? DBNull.Value;

            // There are no transaction calls here. The caller reads the result and decides whether
            // to commit or roll back.
            try
            {
                //Executing the Stored Procedure
                if (repository.ExecuteSP("Bid_Insert", sqlParameters) > 0)
                {
                    // The identity is read on the caller's connection, so inside a batch it
                    // reflects this insert and not an earlier one. The value is written back into
                    // data.Id.
                    result.Data = SelectIdentity(repository).Data;
                    data.Id = result.Data;
                }

                #region Offline Changes
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        // The offline record goes through the caller's repository, so it is
                        // committed or rolled back with the caller's transaction.
                        offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Bids", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Add });
                    }
                }
                #endregion
            }
            catch (OleDbException oledbException)
            {
                // A failure is reported, not rethrown, and nothing is rolled back here.
                // SyncOnlineBidInsert turns a failed result into an exception, and ImportAll
                // inspects the message for a duplicate-index phrase.
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Updates the <see cref="Bid"/> in database
        /// </summary>  
        /// <param name="data">Holds the <see cref="Bid"/></param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public override Result<int> Update(Bid data)
        {
            // Data receives the affected-row count that Bid_Update reports, so success with Data 0
            // means the procedure changed no row.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Initialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_Update");
            // Cached under Bid_Update and shared with the overload that takes a Repository. Here
            // Price goes out as Decimal, and BidID comes last to match the positional order the
            // procedure expects.
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@ItemID", OleDbType.Integer,30),
                    Repository.CreateParameter("@CustomerID", OleDbType.Integer,30),
                    Repository.CreateParameter("@Price", OleDbType.Decimal,30),
                    Repository.CreateParameter("@Activity", OleDbType.VarChar,30),
                    Repository.CreateParameter("@BidID", OleDbType.Integer,30)
                };
                Repository.CacheParameters("Bid_Update", sqlParameters);
            }

            //Assign the values to the parameters object
            sqlParameters[0].Value = data.ItemId;
            sqlParameters[1].Value = data.CustomerId;
            sqlParameters[2].Value = data.Price;
            sqlParameters[3].Value = (object)data.Activity ?? DBNull.Value;
            // The key is the last parameter. Because binding is positional, moving it would hand
            // the Id to a different procedure parameter.
            sqlParameters[4].Value = data.Id;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The update and its offline record share this transaction, so neither is kept
                    // without the other.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    result.Data = repository.ExecuteSP("Bid_Update", sqlParameters);

                    #region Offline Changes
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The offline record flags an update of the same Id that was just
                            // written.
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Bids", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Update });
                        }
                    }
                    #endregion
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    // Rolling back also discards the offline record, if one was saved before the
                    // failure.
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates all the <see cref="Bid"/> in database
        /// </summary>
        /// <param name="repository">Holds the Unit of work <see cref="Repository"/></param>
        /// <param name="data">Holds the <see cref="Bid"/></param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> Update(Repository repository, Bid data)
        {
            // This caller-owned version is used by ImportAll and SyncOnlineBidUpdate. It returns
            // the affected-row count and never commits or rolls back.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            //Initialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_Update");
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@ItemID", OleDbType.Integer,30),
                    Repository.CreateParameter("@CustomerID", OleDbType.Integer,30),
                    Repository.CreateParameter("@Price", OleDbType.Decimal,30),
                    Repository.CreateParameter("@Activity", OleDbType.VarChar,30),
                    Repository.CreateParameter("@BidID", OleDbType.Integer,30)
                };
                Repository.CacheParameters("Bid_Update", sqlParameters);
            }

            //Assign the values to the parameters object
            sqlParameters[0].Value = data.ItemId;
            sqlParameters[1].Value = data.CustomerId;
            sqlParameters[2].Value = data.Price;
            sqlParameters[3].Value = data.Activity;
            sqlParameters[4].Value = data.Id;


            try
            {
                result.Data = repository.ExecuteSP("Bid_Update", sqlParameters);

                #region Offline Changes
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Bids", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Update });
                    }
                }
                #endregion
            }
            catch (OleDbException oledbException)
            {
                // The failure is returned, not thrown. SyncOnlineBidUpdate converts it into an
                // exception so that the whole batch rolls back.
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the <see cref="Bid"/> for the specified id from database
        /// </summary>
        /// <param name="key">Holds the entity id to select</param>       
        /// <returns>Returns the <see cref="Result&lt;Bid>"/></returns>
        public override Result<Bid> Select(int key)
        {
            // Data starts as a new Bid, so a failed lookup still returns a non-null Bid holding
            // default values.
            Result<Bid> result = new Result<Bid>() { Data = new Bid(), IsSuccessful = true, ReasonForFailure = string.Empty };

            //Initialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_Select");
            // Cached under Bid_Select. SelectAll() calls the same procedure with its own
            // parameter, so it never touches this cached array.
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@BidID", OleDbType.BigInt,8),
                };
                Repository.CacheParameters("Bid_Select", sqlParameters);
            }

            //Assign the values to the parameters object
            sqlParameters[0].Value = key;

            try
            {
                // The reader is disposed before the repository because of the nesting order of the
                // using blocks. No transaction is opened for a read.
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("Bid_Select", sqlParameters))
                    {
                        // An empty result set is a failure with Record Not found. The early return
                        // still disposes the reader and the repository through their using blocks.
                        if (!reader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        // Only the first row is read. Any further rows from the procedure are
                        // ignored.
                        if (reader.Read())
                        {
                            result.Data = Bid.Create(reader);
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }
            return result;
        }

        /// <summary>
        /// Selects the paged list <see cref="Bid"/> from database
        /// </summary>        
        /// <param name="pagedSearchCriteria">Holds the <see cref="IPagedSearchCriteria"/></param> 
        /// <returns>Returns the <see cref="Result&lt;CollectionResult&lt;Bid>>"/></returns>
        public override PagedCollectionResult<Bid> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            // The result echoes the requested page number and size. TotalRows stays 0 unless the
            // page is actually read.
            PagedCollectionResult<Bid> result = new PagedCollectionResult<Bid>()
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };

            //Intialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_SelectAllPaged");
            // Cached under Bid_SelectAllPaged. PageSize must come first and PageNumber second
            // because binding is positional.
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   
                        Repository.CreateParameter("@PageSize", OleDbType.Integer,4),
                        Repository.CreateParameter("@PageNumber", OleDbType.Integer,4),
                };
                Repository.CacheParameters("Bid_SelectAllPaged", sqlParameters);
            }

            //Assign Values to the parameters
            sqlParameters[0].Value = pagedSearchCriteria.PageSize;
            sqlParameters[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The total count is read first on the same repository. It fills TotalRows and
                    // also serves as the substitute page size below.
                    int totalrecords = Convert.ToInt32(repository.ExecuteSPReturnScalar("Bid_SelectCount"));
                    // A PageSize of -1 means all rows. With 250 bids it becomes 250, so one page
                    // holds everything. The caller's criteria object is changed in place.
                    pagedSearchCriteria.PageSize = (pagedSearchCriteria.PageSize != -1) ? pagedSearchCriteria.PageSize : totalrecords;
                    // The parameter is set again because it was first assigned before the -1
                    // substitution. Without this line the procedure would receive -1.
                    sqlParameters[0].Value = pagedSearchCriteria.PageSize;

                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("Bid_SelectAllPaged", sqlParameters))
                    {
                        if (!reader.HasRows)
                        {
                            // A page with no rows is reported as a failure, and TotalRows stays 0
                            // on this path.
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Bid.Create(reader));
                            // DoEvents processes pending Windows messages after each row, so the
                            // interface stays responsive during long reads. UI event handlers may
                            // therefore run while this reader is still open.
                            Application.DoEvents();
                        }
                    }
                    // PageSize reports the size actually used, after any -1 substitution.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalrecords;
                }
            }
            catch (OleDbException oledbException)
            {
                // On an OleDbException, rows already added are discarded, so a failed result never
                // carries a partial list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects all the <see cref="Bid"/> for the specified criteria from database
        /// </summary>        
        /// <param name="searchCriteria">Holds the <see cref="ISearchCriteria"/></param> 
        /// <returns>Returns the <see cref="Result&lt;CollectionResult&lt;Bid>>"/></returns>
        public override CollectionResult<Bid> SelectAll(ISearchCriteria searchCriteria)
        {
            throw new NotImplementedException("Not Implemented");
        }

        /// <summary>
        /// Selects all the <see cref="Bid"/> from database
        /// </summary>         
        /// <returns>Returns the <see cref="Result&lt;CollectionResult&lt;Bid>>"/></returns>
        public override CollectionResult<Bid> SelectAll()
        {
            // The full list reuses the Bid_Select procedure with a NULL @BidID, which selects every bid.
            CollectionResult<Bid> result = new CollectionResult<Bid>() { Data = new Collection<Bid>(), IsSuccessful = true, ReasonForFailure = string.Empty };          
            try
            {
                //Intialize the unit of work
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("Bid_Select", Repository.CreateParameter("@BidID", OleDbType.BigInt, DBNull.Value)))
                    {
                        // Here an empty table counts as a failure, unlike SelectAllBid, which
                        // returns an empty successful collection.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Bid.Create(reader));
                            // DoEvents keeps the UI responsive between rows, as in the paged read.
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                // On an OleDbException the partial list is cleared, so failure always comes with
                // an empty collection.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }
            return result;
        }

        /// <summary>
        /// Deletes the <see cref="Bid"/> for the specified id from database
        /// </summary>
        /// <param name="key">Holds the entity id to delete</param>       
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int>() { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };

            //Initialize the parameters
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_Delete");
            // The value passed to CreateParameter applies only when the array is first built. On
            // every later call the cached array is reused, and the assignment below replaces the
            // value.
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {
                    Repository.CreateParameter("@BidID",OleDbType.BigInt, 4, key)
                };
                Repository.CacheParameters("Bid_Delete", sqlParameters);
            }
            // This assignment is required because the cached array still holds the key from the
            // previous Delete call.
            sqlParameters[0].Value = key;

            //Intializing the unit of work
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    //Configure the unit of work properties
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    //Executes the stored procedure
                    result.Data = repository.ExecuteSP("Bid_Delete", sqlParameters);

                    #region Offline Changes
                    // The offline record uses key directly, since Delete receives no Bid object.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Bids", ChangedId = key, ChangeFlag = (int)ChangeFlag.Delete });
                        }
                    }
                    #endregion
                    // The delete and its offline record commit together, or both roll back in the
                    // handler below.
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Selects the current IDENTITY value for the current connection.
        /// </summary>
        /// <param name="repository">Holds the <see cref="Repository"/>.</param>       
        /// <returns>Returns the <see cref="Result&lt;int>"/>.</returns>
        public override Result<int> SelectIdentity(Repository repository)
        {
            // The identity query runs on the caller's repository, so it must be called on the same
            // connection that performed the insert.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                object value = repository.ExecuteSPReturnScalar("Bid_SelectIdentity");
                // A DBNull scalar becomes 0. Any other value is converted with the current
                // culture.
                result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Imports all <see cref="Bid"/> from excel  Path.
        /// </summary> 
        /// <param name="fromPath">Holds the Path to import excel file.</param>
        /// <returns>Returns the <see cref="Result&lt;CollectionResult&lt;Bid>>"/></returns>
        public virtual CollectionResult<Bid> SelectAll(string fromPath)
        {
            // Reads bids from a CSV, XLS or XLSX file in three phases. It opens the first sheet,
            // or the CSV file, to check the header row. It then rebuilds the connection and query
            // for the real extension, and finally reads the rows into Bid objects. Only
            // OleDbException becomes a failed result. Header, extension and row errors are thrown
            // as plain exceptions that reach the caller.
            CollectionResult<Bid> result = new CollectionResult<Bid>() { Data = new Collection<Bid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                string fileExtension = System.IO.Path.GetExtension(fromPath);
                string excelSheetName;
                // Single quotes in the settings templates become double quotes. {0} takes the
                // folder for a CSV file or the full path for a workbook. For a path ending in
                // bids.csv, the folder is the data source and bids.csv later serves as the table
                // name.
                string connectionString = fileExtension.ToLower().Equals(".csv") ? string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath)) : string.Format(AppSettings.Xlsx.Replace("'", "\""), fromPath);

                // The header check below opens a workbook with the Xlsx connection string, and a
                // CSV file through its folder, with the file as the table.
                var excelSheetResult = GetExcelSheetNames(connectionString);

                // A workbook is read from the first sheet name returned. A CSV file is its own
                // table.
                excelSheetName = fileExtension.ToLower().Equals(".csv") ? System.IO.Path.GetFileName(fromPath) : excelSheetResult.Data[0];

                //Check all Mendatory Column(Header) exists in selected file
                OleDbConnection con = new OleDbConnection(connectionString);
                // The whole first sheet is loaded only to read its column names. Fill opens and
                // closes the connection itself, so con is never opened explicitly.
                string query = string.Format("SELECT * FROM [{0}]", excelSheetName);
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(query, con);
                DataTable dt = new DataTable();
                dataAdapter.Fill(dt);

                string[] columns = (from dc in dt.Columns.Cast<DataColumn>()
                                    select dc.ColumnName).ToArray();

                string[] mendatoryFileds = new string[] { "BidID", "CatalogueNumber", "PaddleNumber", "AmountOfBid", "Activity" };

                // With exactly five columns, each header must match one of the five names exactly,
                // including case. One unknown or misspelled name throws.
                if ((columns.Count() == mendatoryFileds.Count()))
                {
                    foreach (string column in columns)
                    {
                        if (!mendatoryFileds.Contains(column))
                        {
                            throw new Exception("Invalid Format Of Excel file. Please using the correct format of Bid Excel sheet to import");
                        }
                    }
                }
                else if (columns.Count() > 0)
                {
                    // Any other non-zero column count is checked case-insensitively for a minimum
                    // set: cataloguenumber, paddlenumber, and either price or amountofbid. Headers
                    // CatalogueNumber, PaddleNumber and AmountOfBid pass this check, and extra
                    // columns are allowed.
                    string[] ecolumns = (from dc in dt.Columns.Cast<DataColumn>() select dc.ColumnName.ToLower()).ToArray();
                    if (!ecolumns.Contains("cataloguenumber"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                    }
                    if (!ecolumns.Contains("paddlenumber"))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                    }
                    if (!(ecolumns.Contains("price") || ecolumns.Contains("amountofbid")))
                    {
                        throw new Exception("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import");
                    }
                }
                else
                {
                    // A sheet with no columns at all is rejected.
                    throw new Exception("Invalid Format Of Excel file. Please using the correct format of Bid Excel sheet to import");
                }

                if (fileExtension != null)
                {
                    if (fileExtension.ToLower().Equals(".csv"))
                    {
                        // The CSV connection is rebuilt the same way as for the header check. The
                        // folder is the data source and the file name is the table.
                        connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath));
                        // Placeholder NULL columns give the reader the full Bid shape, so
                        // Bid.CreateLatest can find every field by name. Only AmountOfBid,
                        // CatalogueNumber and PaddleNumber come from the file.
                        query = string.Format("SELECT NULL AS ID,NULL AS ItemId,NULL AS CustomerId,AmountOfBid, NULL AS Activity,CatalogueNumber,NULL AS Title, NULL AS BidderName,PaddleNumber FROM [" + System.IO.Path.GetFileName(fromPath) + "]");
                    }
                    else if (fileExtension.ToLower().Equals(".xls"))
                    {
                        // An .xls file switches to the Xls template and lists its sheets again
                        // through that connection. A failed listing is thrown with its reason.
                        connectionString = string.Format(AppSettings.Xls.Replace("'", "\""), fromPath);
                        var excelsheetresult = GetExcelSheetNames(connectionString);
                        if (!excelsheetresult.IsSuccessful)
                        {
                            throw new Exception(excelsheetresult.ReasonForFailure);
                        }

                        // Rows are read from the first sheet name returned through the Xls
                        // connection.
                        excelSheetName = excelsheetresult.Data[0];
                        query = string.Format("SELECT NULL AS ID,NULL AS ItemId,NULL AS CustomerId,AmountOfBid, NULL AS Activity,CatalogueNumber,NULL AS Title, NULL AS BidderName,PaddleNumber FROM [{0}]", excelSheetName);
                    }
                    else if (fileExtension.ToLower().Equals(".xlsx"))
                    {
                        connectionString = string.Format(AppSettings.Xlsx.Replace("'", "\""), fromPath);
                        var excelsheetresult = GetExcelSheetNames(connectionString);
                        if (!excelsheetresult.IsSuccessful)
                        {
                            throw new Exception(excelsheetresult.ReasonForFailure);
                        }

                        excelSheetName = excelsheetresult.Data[0];
                        // As for .csv and .xls, the amount column is read as AmountOfBid,
                        // matching what the export writes.
                        query = string.Format("SELECT NULL AS ID,NULL AS ItemId,NULL AS CustomerId,AmountOfBid, NULL AS Activity,CatalogueNumber,NULL AS Title, NULL AS BidderName,PaddleNumber FROM [{0}]", excelSheetName);
                    }
                    else
                    {
                        // Any extension other than .csv, .xls or .xlsx, compared
                        // case-insensitively, is rejected here.
                        throw new Exception("It Seems the Path/Filename does not have a valid extention");
                    }
                }
                else
                {
                    throw new Exception("It Seems the Path/Filename does not have an extention");
                }

                // Repository receives the file's connection string, not the database's, so the
                // query runs against the workbook or the CSV folder.
                using (Repository repository = new Repository(connectionString))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(query))
                    {
                        // An empty sheet or file is a failure with Record Not found, not an
                        // exception.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        // Tracks the spreadsheet row for error messages. The header is row 1, so
                        // the first data row is 2, and the counter advances only when a row is
                        // kept. If rows 2 and 3 are kept and row 4 fails to parse, the message
                        // names row 4.
                        int failurecount = 2;
                        while (reader.Read())
                        {
                            try
                            {
                                Bid item = Bid.CreateLatest(reader, true);
                                // A row whose catalogue number, id, item id and paddle number are
                                // all 0, and whose bidder name and activity are null, is treated
                                // as blank and dropped without advancing the row counter.
                                if (item.CatalogueNumber == 0 && item.Id == 0 && item.ItemId == 0 && item.PaddleNumber == 0 && item.BidderName == null && item.Activity == null) { }
                                else
                                {
                                    result.Data.Add(item);
                                    failurecount++;
                                }
                            }
                            catch
                            {
                                // The bare catch turns any error from building a row into this
                                // row-numbered message. Result is still successful at this point,
                                // so the message is always thrown, and the whole read stops with
                                // the exception reaching the caller.
                                result.ReasonForFailure = "The data given in excel file is invalid format of text on sheet's row (" + failurecount + ") " +
                                    "\r\n No records were imported. \r\n\r\n Please consult the user guide for details on importing data.";

                                if (result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                        }
                    }
                }
            }
            catch (OleDbException oledexception)
            {
                // An OleDbException clears any rows already read, so the caller never gets a
                // partial import list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects all <see cref="Customer"/> from database
        /// </summary> 
        /// <returns>Returns the <see cref="Result&lt;CollectionResult&lt;Customer>>"/></returns>
        public virtual CollectionResult<Customer> SelectAllCustomer()
        {
            // Loads every customer with only CustomerID (as ID) and PaddleNumber filled. The other
            // columns are NULL placeholders so that Customer.Create finds every name it reads.
            // ImportAll uses this list to map paddle numbers to customer ids.
            CollectionResult<Customer> result = new CollectionResult<Customer>() { Data = new Collection<Customer>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(@"SELECT [CustomerID] AS ID, NULL AS [FirstName],NULL AS [LastName],NULL AS [MiddleName],NULL AS [Title],
                                   NULL AS [PartnerFirstName],NULL AS [PartnerLastName],NULL AS [PartnerMiddleName],NULL AS [PartnerTitle],
                                   PaddleNumber,NULL AS [TableNumber],NULL AS [Classification],NULL AS [Sponsor],NULL AS [IfExpress],
                                   NULL AS [Address1],NULL AS [Address2],NULL AS [City],NULL AS [Phone],NULL AS [State],NULL AS [Zip],
                                   NULL AS [Payment],NULL AS [Attendee1],NULL AS [Attendee2],NULL AS [Attendee3],NULL AS [Attendee4],NULL AS [Email],NULL AS [Company]
                                    FROM CUSTOMERS"))
                    {
                        // With no customers the result is a failure with empty Data, which
                        // ImportAll then reports as an unknown paddle number.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Customer.Create(reader));
                            Application.DoEvents();
                        }
                    }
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
        /// Selects all <see cref="Item"/> from database
        /// </summary> 
        /// <returns>Returns the <see cref="Result&lt;CollectionResult&lt;Item>>"/></returns>
        public virtual CollectionResult<Item> SelectAllItems()
        {
            // Loads every item with only ItemID (as ID) and CatalogueNumber filled. The remaining
            // NULL columns give Item.Create the full set of names it reads. ImportAll matches
            // catalogue numbers against this list.
            CollectionResult<Item> result = new CollectionResult<Item>() { Data = new Collection<Item>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(@"SELECT [ItemID] AS ID,NULL AS Title,CatalogueNumber,NULL AS Value1,NULL AS DonorFirstName, 
                                   NULL AS DonorLastName,NULL AS Category,NULL AS Type,NULL AS Company,NULL AS Address1,
                                   NULL AS Address2,NULL AS City,NULL AS Phone,NULL AS State,NULL AS Zip,NULL AS Description,
                                   NULL AS IfSurcharge,NULL AS Item1,NULL AS Item2,NULL AS Item3,NULL AS Item4, NULL AS StartingBid,
                                   NULL AS Increment,NULL AS LabelChoice,NULL AS ItemDate,NULL AS Email, NULL AS WebAddress, NULL AS BidID,NULL AS FirstName,NULL AS LastName,NULL AS AmountOfBid,NULL AS Description2,NULL AS Description3,NULL AS Description4
                                   FROM Items"))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Item.Create(reader));
                        }
                    }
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
        /// Imports all <see cref="Bid"/> from Excel Path.
        /// </summary> 
        /// <param name="data">Holds the <see cref="Collection&lt;Bid>"/>.</param>
        /// <param name="updatecount">Holds the <see cref="Int32"/>.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> ImportAll(Collection<Bid> data, ref int updatecount, ref int insertcount)
        {
            // Imports a parsed collection in one database transaction. Each row's paddle and
            // catalogue numbers are turned into customer and item ids, then the bid is updated if
            // Exists reports it, or inserted otherwise. The ref counters are added to, not reset,
            // so the caller's starting values carry into the totals and the final message.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Set to 1 when the user declines to overwrite a duplicate. The loop then stops after
            // the current row, and the rows already processed are still committed.
            int stop = 0;
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // Holds the 1-based position in the collection. Adding 1 gives the sheet row,
                    // since row 1 is the header, so the third bid is reported as row 4.
                    long i = 0;
                    foreach (var item in data)
                    {
                        i++;
                        // Clearing the Id means the file's BidID is never used. Exists therefore
                        // checks id 0, and a successful Insert assigns the new identity.
                        item.Id = 0;

                        // Every row reloads all customers through a separate repository and takes
                        // the first one with an equal paddle number.
                        var customer = SelectAllCustomer().Data.Where(existingCustomer => existingCustomer.PaddleNumber.Equals(item.PaddleNumber)).FirstOrDefault();
                        if (customer != null)
                        {
                            item.CustomerId = customer.Id;
                        }
                        else
                        {
                            result.ReasonForFailure = "The Paddle number entered in excel file sheet's row (" + (i + 1) + ") does not exists!";
                            // Result is still successful here, so the message is always thrown as
                            // a plain Exception. The OleDbException handler does not catch it, so
                            // it leaves ImportAll without reaching CommitTransaction, and the
                            // caller receives it.
                            if (result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        }


                        // Every row also reloads all items and takes the first one with an equal
                        // catalogue number.
                        var catalogue = SelectAllItems().Data.Where(item1 => item1.CatalogueNumber.Equals(item.CatalogueNumber)).FirstOrDefault();
                        if (catalogue != null)
                        {
                            item.ItemId = catalogue.Id;
                        }
                        else
                        {
                            result.ReasonForFailure = "The Catalogue number entered in excel file sheet's row (" + (i + 1) + ") does not exists!";
                            // An unknown catalogue number is thrown the same way as an unknown
                            // paddle number and ends the import.
                            if (result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        }
                        if (catalogue != null && customer != null)
                        {
                            // Exists runs on the import's repository, so it also sees rows
                            // inserted earlier in this same transaction.
                            if (Exists(repository, item).Data)
                            {
                                // Update item
                                Update(repository, item);
                                updatecount++;
                            }
                            else
                            {
                                // Insert item
                                var lastbid = Insert(repository, item);
                                // Inserts go through the caller-owned overload, so a failure comes
                                // back as a result, not an exception, and the transaction stays
                                // open for the checks below.
                                if (lastbid.IsSuccessful)
                                {
                                    insertcount++;
                                }
                                else if (!lastbid.IsSuccessful)
                                {
                                    // A failure whose message contains this duplicate-index phrase
                                    // is offered to the user as an overwrite. Any other insert
                                    // failure is rethrown as a plain Exception.
                                    if (lastbid.ReasonForFailure.Contains("duplicate data, remove the index"))
                                    {
                                        // The modal dialog blocks the import while the transaction
                                        // is still open. Yes overwrites the stored bid; No sets
                                        // stop, so the loop ends after this row.
                                        if (System.Windows.Forms.MessageBox.Show("Bid for the item catalogue number at excel sheet's row (" + (i + 1) + ") already entered \n BidderNumber: " + item.PaddleNumber + " \n BidderAmount: " + item.Price + "\n Do you want to update the bid?", "Bid", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            // Id is still 0 after the failed insert, so the stored
                                            // bid's id is found by scanning SelectAllBids for the
                                            // first bid on the same item. If none matches, Id
                                            // stays 0.
                                            if (item.Id == 0)
                                            {
                                                foreach (Bid bids in SelectAllBids().Data)
                                                {
                                                    if (bids.ItemId == item.ItemId)
                                                    {
                                                        item.Id = bids.Id;
                                                        break;
                                                    }
                                                }
                                            }
                                            // This single-argument Update opens its own repository
                                            // and transaction, separate from the import's. Its
                                            // result replaces result, so a failure there is thrown
                                            // by the check after this branch.
                                            result = Update(item);
                                            updatecount++;
                                        }
                                        else stop = 1;
                                    }
                                    else
                                        throw new Exception(lastbid.ReasonForFailure);
                                }
                                else
                                {
                                    stop = 1;
                                }
                            }
                        }
                        // A failed result from the overwrite becomes a plain Exception, which
                        // escapes ImportAll in the same way as the lookup errors.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (stop == 1)
                        {
                            break;
                        }
                    }
                    // With starting counts of 0 and 0, three inserts and two updates produce the
                    // message 5 records imported successfully. The dialog appears before
                    // CommitTransaction runs.
                    int totalcount = updatecount + insertcount;
                    MessageBox.Show(string.Format("{0} records imported successfully", totalcount));
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbexception)
                {
                    // Only OleDbExceptions reach this rollback. The import then reports failure
                    // with Data 0.
                    repository.RollbackTransaction();

                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbexception.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a table for exporting.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param> 
        /// <param name="tableName">Holds the Name of the table to create.</param>         
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> CreateTable(Repository repository, string tableName)
        {
            // Builds a four-column table using Jet SQL types. tableName is inserted into the
            // statement as given, so it must already be bracketed. The layout matches the four
            // columns that ExportNew writes.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                repository.ExecuteQuery(string.Format(@"CREATE TABLE {0} ([CatalogueNumber] Long,[PaddleNumber] Long,[AmountOfBid] Currency,[BidId] Long)", tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Creates a table for exporting.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param> 
        /// <param name="tableName">Holds the Name of the table to create.</param>         
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> CreateTableNewV1(Repository repository, string tableName)
        {
            // Adds a Title text column in place of BidId. This is the layout ExportAllNew creates
            // and ExportNewV1 fills.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                repository.ExecuteQuery(string.Format(@"CREATE TABLE {0} ([CatalogueNumber] Long,[PaddleNumber] Long,[AmountOfBid] Currency,[Title] varchar( 50 ))", tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Creates a table for exporting.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param> 
        /// <param name="tableName">Holds the Name of the table to create.</param>         
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> CreateTableImport(Repository repository, string tableName)
        {
            // The three-column layout that ExportAll writes for an empty template. These are the
            // columns a template user fills and the import needs.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                repository.ExecuteQuery(string.Format(@"CREATE TABLE {0} ([CatalogueNumber] Long,[PaddleNumber] Long,[AmountOfBid] Currency)", tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }
            return result;
        }

        /// <summary>
        /// Creates a table for exporting.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param> 
        /// <param name="tableName">Holds the Name of the table to create.</param>         
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> CreateTableNew(Repository repository, string tableName)
        {
            // Five columns matching what Export writes, with Activity stored as text of up to 10
            // characters.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                repository.ExecuteQuery(string.Format(@"CREATE TABLE {0} ([BidID] Long,[CatalogueNumber] Long,[PaddleNumber] Long,[AmountOfBid] Currency,[Activity] Text ( 10 ))", tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }
            return result;
        }

        /// <summary>
        /// Exports all <see cref="Bid"/> to Excel Path.
        /// </summary> 
        /// <param name="data">Holds the <see cref="Collection&lt;Bid>"/>.</param>
        /// <param name="toPath">Holds the Path to Export excel file.</param>
        /// <param name="isTemplate">Holds the Template(true) value.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> ExportAll(Collection<Bid> data, string toPath, bool isTemplate)
        {
            // Writes bids to a new CSV file or to a new sheet named Bids in an XLS or XLSX
            // workbook. It picks the connection string and table name by extension, creates the
            // table, then inserts one row per bid in one transaction. When isTemplate is set, only
            // the empty three-column table is created and data is ignored.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {

                string fileExtension = System.IO.Path.GetExtension(toPath);
                string connectionString;
                string tableName;

                if (fileExtension != null)
                {
                    if (fileExtension.ToLower().Equals(".csv"))
                    {
                        connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                        // A CSV file is a table inside its folder, so its bracketed file name
                        // serves as the table name for both the CREATE and the inserts.
                        tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                    }
                    else if (fileExtension.ToLower().Equals(".xls"))
                    {
                        connectionString = string.Format(AppSettings.Xls.Replace("'", "\""), toPath);
                        // {0} is filled later: with an empty string for the CREATE TABLE and with
                        // $ for the inserts.
                        tableName = "[Bids{0}]";
                    }
                    else if (fileExtension.ToLower().Equals(".xlsx"))
                    {
                        connectionString = string.Format(AppSettings.Xlsx.Replace("'", "\""), toPath);
                        tableName = "[Bids{0}]";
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

                using (Repository repository = new Repository(connectionString))
                {
                    try
                    {
                        // Table creation and every insert share one transaction on the file
                        // connection.
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // Formatting with an empty string turns [Bids{0}] into [Bids] to create
                        // the sheet. A CSV name has no placeholder and passes through unchanged.
                        // A template gets the three columns the import reads, an export the five
                        // columns Export writes.
                        result = isTemplate ? CreateTableImport(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, string.Empty)) : CreateTableNew(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, string.Empty));
                        // A failed create becomes a plain Exception. It skips the inner
                        // OleDbException handler and is turned into the failed result by the outer
                        // handler.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (!isTemplate)
                        {
                            foreach (var item in data)
                            {
                                // The inserts address [Bids$], which is how the sheet created
                                // above is referenced. A CSV table name has no placeholder and
                                // stays the same.
                                result = Export(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, "$"), item);
                                if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                        }
                        // On success, result holds the last Export result with Data 0, or the
                        // create result when there are no rows or a template is written.
                        repository.CommitTransaction();
                    }
                    catch (OleDbException oledbexception)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = oledbexception.Message;
                    }
                }
            }
            catch (Exception exception)
            {
                // Every other exception, including the extension errors above and failed rows,
                // ends here with Data 0 and its message as ReasonForFailure.
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Bid"/> to Excel Path.
        /// </summary> 
        /// <param name="data">Holds the <see cref="Collection&lt;Bid>"/>.</param>
        /// <param name="toPath">Holds the Path to Export excel file.</param>
        /// <param name="isTemplate">Holds the Template(true) value.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> ExportAllNew(Collection<Bid> data, string toPath, bool isTemplate)
        {
            // Follows the same flow as ExportAll, but with a four-column layout that has Title in
            // place of BidID and Activity. Here isTemplate still creates that same layout and only
            // skips writing the rows.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {

                string fileExtension = System.IO.Path.GetExtension(toPath);
                string connectionString;
                string tableName;

                if (fileExtension != null)
                {
                    if (fileExtension.ToLower().Equals(".csv"))
                    {
                        connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                        tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                    }
                    else if (fileExtension.ToLower().Equals(".xls"))
                    {
                        connectionString = string.Format(AppSettings.Xls.Replace("'", "\""), toPath);
                        tableName = "[Bids{0}]";
                    }
                    else if (fileExtension.ToLower().Equals(".xlsx"))
                    {
                        connectionString = string.Format(AppSettings.Xlsx.Replace("'", "\""), toPath);
                        tableName = "[Bids{0}]";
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

                using (Repository repository = new Repository(connectionString))
                {
                    try
                    {
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // The sheet is created as [Bids], or under the CSV file name, using the
                        // Title layout.
                        result = CreateTableNewV1(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, string.Empty));
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (!isTemplate)
                        {
                            foreach (var item in data)
                            {
                                // Each bid is written to [Bids$], or to the CSV table, by
                                // ExportNewV1. The first failure stops the export.
                                result = ExportNewV1(repository, string.Format(string.IsNullOrEmpty(tableName) ? string.Empty : tableName, "$"), item);
                                if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                        }
                        repository.CommitTransaction();
                    }
                    catch (OleDbException oledbexception)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = oledbexception.Message;
                    }
                }
            }
            catch (Exception exception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Bid"/> to Excel table name.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param>
        /// <param name="tableName">Holds the name of Excel table to export.</param>
        /// <param name="data">Holds the <see cref="Bid"/>.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> Export(Repository repository, string tableName, Bid data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Single quotes are doubled so the text stays one SQL literal, so O'Neil is written as
            // 'O''Neil'. A null Activity formats as an empty string and is stored as empty text,
            // not NULL.
            string activity = data.Activity == null ? null : data.Activity.Replace("'", "''");
            // Values are written straight into the SQL text. The numbers use the invariant culture,
            // so a decimal price keeps its point under any culture.
            string query = string.Format(System.Globalization.CultureInfo.InvariantCulture, "([BidID],[CatalogueNumber],[PaddleNumber],[AmountOfBid],[Activity]) VALUES ({0},{1},{2},{3},'{4}')", data.Id, data.CatalogueNumber, data.PaddleNumber, data.Price, activity);
            // The table placeholder is added after the values are formatted, so the first Format
            // fills only the values and the second fills only the table name.
            query = "INSERT INTO {0} " + query;
            try
            {
                // The statement runs on the caller's repository and transaction. An OleDbException
                // is returned as a failure, which ExportAll turns into an exception that ends the
                // export.
                repository.ExecuteQuery(string.Format(query, tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Bid"/> to Excel table name.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param>
        /// <param name="tableName">Holds the name of Excel table to export.</param>
        /// <param name="data">Holds the <see cref="Bid"/>.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> ExportNew(Repository repository, string tableName, Bid data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Only numbers are written, with no quoting. Catalogue 12, paddle 7, price 150.5 and
            // id 3 give VALUES (12,7,150.5,3), with a decimal point in any culture.
            string query = string.Format(System.Globalization.CultureInfo.InvariantCulture, "([CatalogueNumber],[PaddleNumber],[AmountOfBid],[BidId]) VALUES ({0},{1},{2},{3})", data.CatalogueNumber, data.PaddleNumber, data.Price, data.Id);
            query = "INSERT INTO {0} " + query;
            try
            {
                repository.ExecuteQuery(string.Format(query, tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Bid"/> to Excel table name.
        /// </summary> 
        /// <param name="repository">Holds the <see cref="Repository"/>.</param>
        /// <param name="tableName">Holds the name of Excel table to export.</param>
        /// <param name="data">Holds the <see cref="Bid"/>.</param>
        /// <returns>Returns the <see cref="Result&lt;Int32>"/></returns>
        public virtual Result<int> ExportNewV1(Repository repository, string tableName, Bid data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Title quotes are doubled as in Export, and a null Title becomes empty text between
            // the quotes.
            string title = data.Title == null ? null : data.Title.Replace("'", "''");
            string query = string.Format(System.Globalization.CultureInfo.InvariantCulture, "([CatalogueNumber],[PaddleNumber],[AmountOfBid],[Title]) VALUES ({0},{1},{2},'{3}')", data.CatalogueNumber, data.PaddleNumber, data.Price, title);
            query = "INSERT INTO {0} " + query;
            try
            {
                repository.ExecuteQuery(string.Format(query, tableName));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the specified  id exists in database
        /// </summary>       
        /// <param name="data">Holds the value to be checked for existence</param>
        /// <returns>Returns the <see cref="Result&lt;Boolean>"/></returns>
        public virtual Result<bool> Exists(Bid data)
        {
            // Opens its own repository. Returns true when Bid_SelectIdCount gives a count above
            // zero for data.Id.
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Shares the Bid_SelectIdCount cache entry with the overload that takes a Repository,
            // so both build the same single parameter.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_SelectIdCount");
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@BidID",OleDbType.BigInt, 8)
                };
                Repository.CacheParameters("Bid_SelectIdCount", sqlParameters);
            }

            sqlParameters[0].Value = data.Id;
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Bid_SelectIdCount", sqlParameters)) > 0;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the specified  id exists in database
        /// </summary>       
        /// <param name="data">Holds the value to be checked for existence</param>
        /// <returns>Returns the <see cref="Result&lt;Boolean>"/></returns>
        public virtual Result<bool> Exists(Repository repository, Bid data)
        {
            // Runs on the caller's repository, so inside ImportAll it sees uncommitted inserts
            // from the same transaction.
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Bid_SelectIdCount");
            if (sqlParameters == null)
            {
                sqlParameters = new OleDbParameter[]
                {   Repository.CreateParameter("@BidID",OleDbType.BigInt, 8)
                };
                Repository.CacheParameters("Bid_SelectIdCount", sqlParameters);
            }

            sqlParameters[0].Value = data.Id;

            try
            {
                result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Bid_SelectIdCount", sqlParameters)) > 0;
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads the bid count from Bid_SelectCount on a fresh repository. A DBNull count becomes
        /// 0, and an OleDbException yields failure with Data 0.
        /// </summary>
        public virtual Result<int> GetTotalRecords()
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    object value = repository.ExecuteSPReturnScalar("Bid_SelectCount");
                    result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads the single value returned by Bid_TotalPrice as a decimal. DBNull and
        /// OleDbException both give zero, and the exception case also marks the result failed.
        /// </summary>
        public virtual Result<decimal> GetTotalPrice()
        {
            Result<decimal> result = new Result<decimal>() { Data = decimal.Zero, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    object value = repository.ExecuteSPReturnScalar("Bid_TotalPrice");
                    result.Data = value != DBNull.Value ? Convert.ToDecimal(value, CultureInfo.CurrentCulture) : decimal.Zero;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = decimal.Zero;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }
       
        /// <summary>
        /// Inserts a batch all-or-nothing in one transaction. The first failed insert throws, the
        /// handler calls RollbackTransaction for the whole batch, and the result reports that
        /// failure with Data 0. On success, Data holds the identity of the last bid inserted. An
        /// empty collection commits nothing and returns success with Data 0.
        /// </summary>
        public virtual Result<int> SyncOnlineBidInsert(Collection<Bid> data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    //Configure the Unit of Work properties      
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // In Offline mode each Insert also records an offline change, inside this same
                    // transaction.
                    foreach (Bid bid in data)
                    {
                        //Executing the Stored Procedure
                        result = Insert(repository, bid);
                        Application.DoEvents();
                        // A failed insert throws a plain Exception, which the catch below turns
                        // into a rollback and a failed result.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }                   
                    //Commit the Unit of Work
                    repository.CommitTransaction();
                }
                catch (Exception oledbException)
                {
                    // This handler catches every exception type, not only OleDbException, so both
                    // provider errors and the rethrown failures roll back.
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }
            return result;
        }

        public virtual Result<int> SyncOnlineBidUpdate(Collection<Bid> data)
        {
            // Updates a batch all-or-nothing, in the same way as SyncOnlineBidInsert. On success,
            // Data holds the affected-row count of the last update; any failure rolls back the
            // batch and returns Data 0.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    //Configure the Unit of Work properties      
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (Bid bid in data)
                    {
                        //Executing the Stored Procedure
                        result = Update(repository, bid);
                        Application.DoEvents();
                        // A failed update throws a plain Exception, which the catch below turns
                        // into a rollback and a failed result.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                    }
                    //Commit the Unit of Work
                    repository.CommitTransaction();
                }
                catch (Exception oledbException)
                {
                    repository.RollbackTransaction();
                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes bids whose ids arrive as one comma-separated string, in a single statement and
        /// transaction. A null string does nothing and returns success with Data 0. No offline
        /// change is recorded here, unlike Delete.
        /// </summary>
        public Result<int> SyncOnlineBidDelete(string bidids)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    if (bidids != null)
                    {
                        // Each entry is trimmed and kept only if it parses as a long, so each kept
                        // entry is an optionally signed integer. The input "5, 7,x,9" becomes
                        // 5,7,9.
                        string safeBidIds = string.Join(",", bidids.Split(',').Select(bidid => bidid.Trim()).Where(bidid => { long parsedId; return long.TryParse(bidid, out parsedId); }).ToArray());
                        string sqlstatement = string.Format("DELETE FROM Bids WHERE BidId In ({0})", safeBidIds); //Configure the Unit of Work properties      
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // Data is the number of rows the DELETE affected.
                        result.Data = repository.ExecuteQuery(sqlstatement);
                        repository.CommitTransaction();
                    }
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns one Bid for each bid row that joins to both a customer and an item. Every Bid is
        /// built from the three NULL columns, so the rows carry no bid values and only their number
        /// reflects the data. There is no HasRows check, so no matching rows gives a successful
        /// empty collection.
        /// </summary>
        public virtual CollectionResult<Bid> SelectAllBid()
        {
            CollectionResult<Bid> result = new CollectionResult<Bid>() { Data = new Collection<Bid>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                //Intialize the unit of work
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(@"
SELECT  NULL As CatalogueNumber,NULL As Price,
NULL As PaddleNumber FROM (Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) INNER JOIN Items ON Items.ItemID=Bids.ItemID"))
                    {
                        while (reader.Read())
                        {
                            result.Data.Add(Bid.Create(reader));
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads the rows of WinningBid_SelectAll into Bids. ImportAll scans this list to find the
        /// id of a stored bid for an item. An empty result is a failure with Record Not found.
        /// </summary>
        public CollectionResult<Bid> SelectAllBids()
        {
            CollectionResult<Bid> result = new CollectionResult<Bid>() { Data = new Collection<Bid>(), IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("WinningBid_SelectAll"))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Bid.Create(reader));
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }
            return result;
        }

        /// <summary>
        /// Selects the catalogue number of the specified item from database
        /// </summary>
        /// <param name="CatalogueNum">Holds the item id to select</param>       
        /// <returns>Returns the <see cref="CollectionResult&lt;Bid>"/></returns>
        public CollectionResult<Bid> SelectAllBidsBasket(int CatalogueNum)
        {
            // The value is matched against ItemID, so 12 produces WHERE ItemID=12. Each returned
            // CatalogueNumber is mapped with Bid.CreateV1. Being an int, the value can only add
            // digits and a sign to the SQL text.
            CollectionResult<Bid> result = new CollectionResult<Bid>() { Data = new Collection<Bid>(), IsSuccessful = true, ReasonForFailure = string.Empty };

            string query = @"
SELECT  CatalogueNumber FROM Items WHERE ItemID=" + CatalogueNum;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(query))
                    {
                        while (reader.Read())
                        {
                            result.Data.Add(Bid.CreateV1(reader));
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }
            return result;
        }
    }
}
