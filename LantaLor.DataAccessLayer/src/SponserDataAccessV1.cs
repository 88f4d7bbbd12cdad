/*
 * Reads one sponsor by name and updates a sponsor, each through a cached stored-procedure
 * parameter array, and returns a Result whose IsSuccessful and ReasonForFailure carry any OleDb
 * error. Update runs its procedure in a ReadCommitted transaction and, in Offline mode, records a
 * modify entry in that same transaction before committing.
 */
using System;
using System.Windows;
using System.Data;
using System.Data.OleDb;

namespace LantaLor.DataAccessLayer
{
    using LantaLor.BusinessObjects;
    using LantaLor.DataAccessLayer.Contracts;
    using LantaLor.DataAccessLayer.Abstracts;
    using LantaLor.DataAccessLayer.OleDb;

    public class SponserDataAccessV1 : DataAccessV1<Sponser, string>, ISponserDataAccessV1
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appSettings">AppSettings</param>
        public SponserDataAccessV1(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Method to Select a Sponser by Name
        /// </summary>
        /// <param name="key">key which is Sponser's Name</param>
        /// <returns>Result<Sponser></returns>
        public override Result<Sponser> Select(string key)
        {
            // Data starts as an empty Sponser, so it is never null, even when no row is found or
            // the query fails.
            Result<Sponser> result = new Result<Sponser> 
            { 
                IsSuccessful = true, 
                ReasonForFailure = string.Empty, 
                Data = new Sponser() 
            };

            // Built on first use and cached under the procedure name; later calls reuse the same
            // array and only set its value.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesSponser_Select");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                    Repository.CreateParameter("@Name", OleDbType.VarChar, 60)
                };
                Repository.CacheParameters("AttendeesSponser_Select", oleDbParameters);
            }
            oleDbParameters[0].Value = key;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader oleDbDataReader = repository.ExecuteSPReturnDR("AttendeesSponser_Select", oleDbParameters))
                    {
                        if (!oleDbDataReader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read, so any further rows with the same name
                            // are ignored.
                            if (oleDbDataReader.Read())
                            {
                                result.Data = Sponser.CreateV1(oleDbDataReader);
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
        /// Method to Update a Sponser
        /// </summary>
        /// <param name="data">Sponser</param>
        /// <returns>Result<string></returns>
        public override Result<string> Update(Sponser data)
        {
            // Data stays null unless the update procedure call returns.
            Result<string> result = new Result<string> 
            { 
                IsSuccessful = true, 
                ReasonForFailure = string.Empty,
                Data = null 
            };

            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("AttendeesSponser_Update");
            if (oleDbParameters == null)
            {
                oleDbParameters = new OleDbParameter[] 
                {
                     Repository.CreateParameter("@Sponsor", OleDbType.VarChar, 60),
                     Repository.CreateParameter("@HdnName", OleDbType.VarChar, 60)
                };
                Repository.CacheParameters("AttendeesSponser_Update", oleDbParameters);
            }

            // Values are bound by position, Name first to @Sponsor and HdnName second to @HdnName.
            // Swapping the two lines would swap what the procedure receives.
            oleDbParameters[0].Value = data.Name;
            oleDbParameters[1].Value = data.HdnName;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // The string result is stored before the offline log runs, so if logging then
                    // throws, Data is set while IsSuccessful is false.
                    result.Data = repository.ExecuteSPV1("AttendeesSponser_Update", oleDbParameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlineChangeDataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Recorded with flag M and data.Id through this repository, so the
                            // entry commits or rolls back together with the update.
                            offlineChangeDataAccess.Save(repository,
                                new OfflineChange
                                {
                                    TableName = "Sponsors",
                                    ChangedId = data.Id,
                                    ChangeFlag = (int) Repository.ChangeFlag.M
                                }
                            );
                        }
                    }

                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Only OleDbException leads to this rollback; other exception types are not
                    // caught here.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }
    }
}
