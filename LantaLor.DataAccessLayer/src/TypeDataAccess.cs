/*
 * Lists, checks and inserts Type rows in the Mdb database and identifies each type by its name.
 * Type here is the business object rather than System.Type, because the using directives inside
 * the namespace block are searched before the outer ones. Each insert first counts rows with the
 * same name and runs the insert procedure only when the count is zero. One Insert opens its own
 * repository and transaction, the other works on a repository the caller passes in, and Exists
 * comes in the same two forms.
 */
using System;
using System.Windows;
using System.Data;
using System.Data.OleDb;
using System.Collections.ObjectModel;

namespace LantaLor.DataAccessLayer
{
    using LantaLor.BusinessObjects;
    using LantaLor.DataAccessLayer.Contracts;
    using LantaLor.DataAccessLayer.Abstracts;
    using LantaLor.DataAccessLayer.OleDb;

    public class TypeDataAccess : DataAccess<Type, int>, ITypeDataAccess
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appSettings">AppSettings</param>
        public TypeDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Method to Select All Types
        /// </summary>
        /// <returns>CollectionResult<Type></returns>
        public override CollectionResult<Type> SelectAll()
        {
            // Every type is returned in one unpaged collection, and an empty table is reported as
            // a failure.
            CollectionResult<Type> result = new CollectionResult<Type> 
            { 
                IsSuccessful = true, 
                ReasonForFailure = string.Empty, 
                Data = new Collection<Type>() 
            };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader oleDbDataReader = repository.ExecuteSPReturnDR("Types_SelectAll"))
                    {
                        if (!oleDbDataReader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (oleDbDataReader.Read())
                            {
                                result.Data.Add(Type.Create(oleDbDataReader));
                                // Processes pending window messages between rows so the interface
                                // stays responsive during the read.
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                // Clearing drops any rows read before the error, so a failure never returns a
                // partial list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Method to Save Type
        /// </summary>
        /// <param name="data">Type</param>
        /// <returns>Result<int></returns>
        public override Result<int> Insert(Type data)
        {
            // Data is never set, so it stays 0 whether or not a row was added; a type is kept by
            // its name alone (the table has no key), so data.Id is not set either.
            Result<int> result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            // Shares its cache entry with the repository-taking overload, so both use the same
            // array and each call only sets its value.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Types_Insert");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@Type", OleDbType.VarChar, 30)
                };
                Repository.CacheParameters("Types_Insert", oleDbParameters);
            }
            oleDbParameters[0].Value = data.Name;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The existence check and the insert both run on this one repository inside
                    // the transaction.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // If the check itself fails, its Data is false and the insert is still
                    // attempted. When the name already exists, nothing is inserted and the result
                    // still reports success.
                    if (!Exists(repository, data).Data)
                        repository.ExecuteSP("Types_Insert", oleDbParameters);
                    // Commits even when nothing was inserted because the name already existed.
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
        /// Method to Insert a Type without TransactionBlock
        /// </summary>
        /// <param name="data">Type Object</param>
        /// <returns>Result<int></returns>
        public virtual Result<int> Insert(Repository repository, Type data)
        {
            // Opens no transaction and neither commits nor rolls back. The caller owns the
            // repository and decides what to do when IsSuccessful is false.
            Result<int> result = new Result<int> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = 0 };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Types_Insert");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@Type", OleDbType.VarChar, 30)
                };
                Repository.CacheParameters("Types_Insert", oleDbParameters);
            }
            oleDbParameters[0].Value = data.Name;

            try
            {
                // Uses the same check-then-insert as the other overload, so a failed check yields
                // false and leads to an insert attempt.
                if (!Exists(repository, data).Data)
                    repository.ExecuteSP("Types_Insert", oleDbParameters);
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Method to Check if Type exists by Keys
        /// </summary>
        /// <param name="data">Type</param>
        /// <returns>Result<bool></returns>
        public virtual Result<bool> Exists(Type data)
        {
            // Data is false at the start and after an error, so a caller that reads only Data
            // treats a failed check as an absent name.
            Result<bool> result = new Result<bool> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = false };
            // Uses the same cache entry as the overload below, and whichever of the two runs first
            // fills it.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Types_SelectCount");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@Type", OleDbType.VarChar, 30)
                };
                Repository.CacheParameters("Types_SelectCount", oleDbParameters);
            }
            oleDbParameters[0].Value = data.Name;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Any count above zero means the name exists, so a count of 2 gives true. A
                    // null scalar converts to 0 and gives false.
                    result.Data = (Convert.ToInt32(repository.ExecuteSPReturnScalar("Types_SelectCount", oleDbParameters)) > 0);
                }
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
        /// Method to Check if Type exists by Keys
        /// </summary>
        /// <param name="data">Type</param>
        /// <returns>Result<bool></returns>
        public virtual Result<bool> Exists(Repository repository, Type data)
        {
            Result<bool> result = new Result<bool> { IsSuccessful = true, ReasonForFailure = string.Empty, Data = false };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("Types_SelectCount");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@Type", OleDbType.VarChar, 30)
                };
                Repository.CacheParameters("Types_SelectCount", oleDbParameters);
            }
            oleDbParameters[0].Value = data.Name;

            try
            {
                // Runs on the caller's repository, which lets Insert check inside its open
                // transaction without opening a second repository.
                result.Data = (Convert.ToInt32(repository.ExecuteSPReturnScalar("Types_SelectCount", oleDbParameters)) > 0);
            }
            catch (OleDbException ex)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }
    }
}
