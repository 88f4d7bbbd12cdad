/*
 * Gives generic data-access classes a second base keyed by TKey. In this variant Update and Delete
 * return Result<string>, and there are no versioned members. The constructor throws unless the
 * database file for the current Mode exists. Every CRUD and SelectIdentity member is virtual and
 * throws until a subclass overrides it. GetExcelSheetNames lists OLE DB table names containing "$"
 * and reports errors through the Result.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.IO;

using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.DataAccessLayer.Abstracts
{
    public abstract class DataAccessV1<TObject, TKey> : IDataAccessV1<TObject, TKey>, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Holds the settings that Dispose clears; overrides must not rely on it after disposal.
        /// </summary>
        internal AppSettings AppSettings { get; set; }
        private bool Disposed { get; set; }

        #endregion

        #region Constructor

        protected DataAccessV1(AppSettings appSettings)
        {
            AppSettings = appSettings;
            Disposed = false;

            // The path comes from OnlineMdbDataSource only when Mode equals "Online" exactly, and
            // otherwise from OfflineMdbDataSource. A missing file stops construction with an
            // exception.
            if (!File.Exists(AppSettings.Mode.Equals("Online") ? AppSettings.OnlineMdbDataSource : AppSettings.OfflineMdbDataSource))
                throw new Exception(@"You have been disconnected from the database. Please reconnect network connection to restore. If you are trying to work offline, ensure that you take LantaLor offline via file menu command before disconnecting.");
        }

        #endregion

        #region Public Members

        #region Methods

        public virtual Result<TKey> Insert(TObject data)
        {
            throw new NotImplementedException("Not Implemented");
        }

        /// <summary>
        /// Update and Delete return Result&lt;string&gt; here, unlike the int results of the other
        /// base class.
        /// </summary>
        public virtual Result<string> Update(TObject data)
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

        public virtual Result<string> Delete(TKey key)
        {
            throw new NotImplementedException("Not Implemented");
        }

        /// <summary>
        /// Takes the Repository type from the OleDb namespace by its qualified name; it throws
        /// until overridden.
        /// </summary>
        public virtual Result<TKey> SelectIdentity(OleDb.Repository repository)
        {
            throw new NotImplementedException();
        }

        public Result<Collection<string>> GetExcelSheetNames(string connString)
        {
            // The initial state is success with an empty list; only a caught exception turns it
            // into a failure.
            var returnData = new Result<Collection<string>>
            {
                Data = new Collection<string>(),
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };


            using (var objConn = new OleDbConnection(connString))
            {
                try
                {
                    if (objConn.State == ConnectionState.Closed)
                    {
                        objConn.Open();

                        using (DataTable dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null))
                        {

                            foreach (DataRow dataRow in dt.Rows)
                            {
                                // Keeps only names containing "$". A DBNull cell converts to an
                                // empty string and is skipped.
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
                    // The error message replaces the empty ReasonForFailure, and names collected
                    // before the failure stay in Data.
                    returnData.IsSuccessful = false;
                    returnData.ReasonForFailure = ex.Message;
                }
                finally
                {
                    // Closes on success and on failure; the using block then disposes the
                    // connection.
                    objConn.Close();
                }
            }

            return returnData;
        }
        #endregion


        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            // The guard makes a second Dispose call do nothing.
            if (Disposed) return;

            AppSettings = null;
            Disposed = true;

            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
