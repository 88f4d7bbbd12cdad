/*
 * Gives generic data-access classes a shared base keyed by TKey. The constructor checks that the
 * database file chosen by the settings mode exists. Every Insert, Update, Select, SelectAll,
 * Delete and SelectIdentity member, including the V1 and V2 variants, is virtual and throws
 * NotImplementedException until a subclass overrides it. GetExcelSheetNames is the one working
 * operation: it opens an OLE DB connection and returns the table names that contain "$", reporting
 * failure through the Result instead of throwing. Dispose clears the held settings once and marks
 * the instance disposed.
 */
using LantaLor.DataAccessLayer.OleDb;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace LantaLor.DataAccessLayer.Abstracts
{
    using BusinessObjects;
    using BusinessObjects.Contracts;

    using Contracts;

    public abstract class DataAccess<TObject, TKey> : IDataAccess<TObject, TKey>, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Supplies Mode and both database file paths; Dispose sets it to null, so any override
        /// reading it after disposal gets null.
        /// </summary>
        internal AppSettings AppSettings { get; set; }
        /// <summary>
        /// Makes Dispose run its clearing only on the first call.
        /// </summary>
        private bool Disposed { get; set; }

        #endregion

        #region Constructor

        protected DataAccess(AppSettings appSettings)
        {
            AppSettings = appSettings;
            Disposed = false;


            // Only the exact, case-sensitive value "Online" picks OnlineMdbDataSource, and any
            // other Mode picks OfflineMdbDataSource. If that file is missing, the constructor
            // throws, so no instance exists without the selected file. A null appSettings or null
            // Mode throws NullReferenceException here.
            if (!File.Exists(AppSettings.Mode.Equals("Online") ? AppSettings.OnlineMdbDataSource : AppSettings.OfflineMdbDataSource))
                throw new Exception(@"You have been disconnected from the database. Please reconnect network connection to restore. If you are trying to work offline, ensure that you take LantaLor offline via file menu command before disconnecting.");
        }

        #endregion

        #region Public Members

        #region Methods

        /// <summary>
        /// A derived class overrides only the operations it supports; calling one it did not
        /// override throws instead of returning a failed Result.
        /// </summary>
        public virtual Result<TKey> Insert(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<int> Update(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TObject> Select(TKey key)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual PagedCollectionResult<TObject> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual CollectionResult<TObject> SelectAll(ISearchCriteria searchCriteria)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual CollectionResult<TObject> SelectAll()
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<int> Delete(TKey key)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TKey> SelectIdentity(Repository repository)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The V1 and V2 members keep the same parameter and return types as their unversioned
        /// counterparts and throw in the same way until overridden.
        /// </summary>
        public virtual Result<TObject> SelectV1(TKey key)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TKey> InsertV1(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        /// <summary>
        /// Returns, in schema order, each table name containing "$". Example: tables "Sheet1$",
        /// "Data$" and "Names" yield "Sheet1$" and "Data$".
        /// </summary>
        public Result<Collection<string>> GetExcelSheetNames(string connString)
        {
            // Starts as a success with an empty list, so a schema with no "$" names returns
            // success with zero entries.
            var returnData = new Result<Collection<string>>
            {
                Data = new Collection<string>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };


            // The connection is built outside the try, so an exception from the constructor
            // reaches the caller instead of the Result.
            using (var objConn = new OleDbConnection(connString))
            {
                try
                {
                    if (objConn.State == ConnectionState.Closed)
                    {
                        objConn.Open();

                        // Null restrictions ask the provider for every table it reports, with no
                        // filter by type or name.
                        using (DataTable dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null))
                        {

                            foreach (DataRow dataRow in dt.Rows)
                            {
                                if (dataRow["TABLE_NAME"].ToString().Contains("$"))
                                {
                                    returnData.Data.Add(dataRow["TABLE_NAME"].ToString());
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failure in Open or in the schema read gives IsSuccessful false and the
                    // exception message; Data keeps any names added before the failure.
                    returnData.IsSuccessful = false;
                    returnData.ReasonForFailure = ex.Message;
                }
                finally
                {
                    // Runs on both paths before the using block disposes the connection; Close on
                    // an already closed connection does not throw.
                    objConn.Close();
                }
            }

            return returnData;
        }

        public virtual Result<int> UpdateV1(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TKey> SelectIdentityV1(Repository repository)
        {
            throw new NotImplementedException();
        }

        public virtual Result<int> DeleteV1(TKey key)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TObject> SelectV2(TKey key)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TKey> InsertV2(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<int> UpdateV2(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public virtual Result<TKey> SelectIdentityV2(Repository repository)
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Repeated calls return at once because Disposed is already true.
        /// </summary>
        public void Dispose()
        {
            if (Disposed) return;

            AppSettings = null;
            Disposed = true;

            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
