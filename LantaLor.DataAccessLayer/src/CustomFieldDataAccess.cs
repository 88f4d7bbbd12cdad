/*
 * Reads and updates a module's record of four custom field strings through stored procedures on
 * the OleDb database named by AppSettings.Mdb. Each method first asks Repository for a parameter
 * array cached under the procedure name, builds and caches it on first use, then writes this
 * call's values into it. Each call opens its own Repository. Update runs inside a ReadCommitted
 * transaction and, in Offline mode, also saves an OfflineChange before the commit. An
 * OleDbException is reported through the returned Result instead of being thrown.
 */
using System;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;
using System.Data.OleDb;
using LantaLor.BusinessObjects.Abstracts;
using LantaLor.DataAccessLayer.OleDb;
using System.Data;


namespace LantaLor.DataAccessLayer
{
    public class CustomFieldDataAccess : DataAccess<CustomField, int>, ICustomFieldDataAccess
    {
        public CustomFieldDataAccess(AppSettings appSettings): base(appSettings)
        {
        }

        public override Result<int> Update(CustomField data)
        {
            // Starts out successful; only the catch below turns it into a failure.
            Result<int> res = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};
            OleDbParameter[] prms = Repository.GetCachedParameters("CustomFields_Update");
            if (prms == null)
            {
                // OleDb passes parameters by position, not by name, so this order must match the
                // procedure's declared parameters, and the index-based assignments below depend on
                // it.
                prms = new OleDbParameter[]
                {
                    Repository.CreateParameter("@ModuleName", OleDbType.VarChar, 64),
                    Repository.CreateParameter("@CustomField1", OleDbType.VarChar, 64),
                    Repository.CreateParameter("@CustomField2", OleDbType.VarChar, 64),
                    Repository.CreateParameter("@CustomField3", OleDbType.VarChar, 64),
                    Repository.CreateParameter("@CustomField4", OleDbType.VarChar, 64),
                    Repository.CreateParameter("@ModuleId", OleDbType.BigInt, 8)
                    
                };
                Repository.CacheParameters("CustomFields_Update", prms);
            }

            prms[0].Value = data.ModuleName;
            prms[1].Value = data.CustomField1;
            prms[2].Value = data.CustomField2;
            prms[3].Value = data.CustomField3;
            prms[4].Value = data.CustomField4;
            // The key goes last, matching the @ModuleId slot at index 5.
            prms[5].Value = data.Id;

            using (Repository repo = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repo.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    // Data receives whatever ExecuteSP returns for this procedure.
                    res.Data = repo.ExecuteSP("CustomFields_Update", prms);
                    // The comparison is case-sensitive, so only the exact text "Offline" triggers
                    // change tracking.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess oDa = new OfflineChangeDataAccess(AppSettings))
                        {
                            // The open repository is handed to Save so the change record is
                            // written while the transaction is still pending. A failure here skips
                            // the commit below.
                            oDa.Save(repo, new OfflineChange { TableName="CustomFields", ChangedId=data.Id, ChangeFlag=0});
                        }
                    }
                    repo.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Only OleDbException is caught. Any other exception leaves this method, and
                    // the using block still disposes the repository.
                    repo.RollbackTransaction();
                    res.IsSuccessful = false;
                    res.ReasonForFailure = ex.Message;
                }
            }
            return res;
        }

        public override Result<CustomField> Select(int key)
        {
            // Data starts as an empty CustomField, so a caller gets a non-null object even when
            // the lookup fails.
            Result<CustomField> res = new Result<CustomField> { Data = new CustomField(), IsSuccessful = true, ReasonForFailure = string.Empty };
            OleDbParameter[] prms = Repository.GetCachedParameters("CustomFields_Select");
            if (prms == null)
            {
                prms = new OleDbParameter[]
                {
                    Repository.CreateParameter("@ModuleId", OleDbType.BigInt, 8)
                };
                Repository.CacheParameters("CustomFields_Select", prms);
            }
            prms[0].Value = key;
            try
            {
                using (Repository repo = new Repository(AppSettings.Mdb))
                {
                    // This reuses the "CustomFields_Select" array built above, so the single
                    // @ModuleId slot must stay at index 0.
                    using (OleDbDataReader dr = repo.ExecuteSPReturnDR("CustomFields_Select", prms))
                    {
                        // No rows is reported as a failure with the text "Record Not found", while
                        // Data keeps the empty object.
                        if (!dr.HasRows)
                        {
                            res.IsSuccessful = false;
                            res.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is read. Any further rows returned for the same
                            // key are ignored.
                            if (dr.Read())
                            {
                                res.Data = CustomField.Create(dr);
                            }
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                res.IsSuccessful = false;
                res.ReasonForFailure = ex.Message;
            }
            return res;

        }

        public virtual Result<CustomField> SelectAllCustomField()
        {
            Result<CustomField> res = new Result<CustomField> { Data = new CustomField(), IsSuccessful = true, ReasonForFailure = string.Empty };
            // This shares the "CustomFields_Select" cache entry with Select, so both methods must
            // build the same one-parameter layout.
            OleDbParameter[] prms = Repository.GetCachedParameters("CustomFields_Select");
            if (prms == null)
            {
                prms = new OleDbParameter[]
                {
                    Repository.CreateParameter("@ModuleId", OleDbType.BigInt, 8)
                };
                Repository.CacheParameters("CustomFields_Select", prms);
            }
            // The key is fixed at 2, so this returns the same single record as Select(2), not
            // several rows.
            prms[0].Value = 2;
            try
            {
                using (Repository repo = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dr = repo.ExecuteSPReturnDR("CustomFields_Select", prms))
                    {
                        if (!dr.HasRows)
                        {
                            res.IsSuccessful = false;
                            res.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            if (dr.Read())
                            {
                                // As in Select, only the first row is turned into a CustomField.
                                res.Data = CustomField.Create(dr);
                            }
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                res.IsSuccessful = false;
                res.ReasonForFailure = ex.Message;
            }
            return res;

        }

    }
}
