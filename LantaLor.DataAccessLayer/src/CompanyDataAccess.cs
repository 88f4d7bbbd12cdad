using System;
using System.Data;
using System.Data.OleDb;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// This class Acts as a Data Access Provider for Companies. Handles all Data Access (Fetch / Save)
    /// Related to AttendeesCompany.All the SP used in this class were pre-defined before their use.
    /// </summary>
    public class CompanyDataAccess : DataAccess<Company, int>, ICompanyDataAccess
    {
        #region Constructors

        /// <summary>
        /// This constructor used to create an instance of CompanyDataAccess and inject AppSettings. Almost all of the
        /// Methods called from this class must have a valid AppSettings object.
        /// </summary>
        /// <param name="appSettings">Application Settings object from business tier.</param>
        public CompanyDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        #endregion

        #region ICompanyDataAccess Members

        /// <summary>
        /// Inserts the proposal data into Companies Table. Default percentage is preset when admin sets up the application.
        /// </summary>
        /// <param name="data">A Company class. The method uses part of the object to construct an object and save the data.</param>
        /// <returns>A result object with the boolean for a successful save.</returns>
        public override Result<int> Insert(Company data)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Companies_Insert");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Organization", OleDbType.VarChar, 255),
                                     Repository.CreateParameter("@Address1", OleDbType.VarChar, 500),
                                     Repository.CreateParameter("@Address2", OleDbType.VarChar, 30),
                                     Repository.CreateParameter("@City", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@State", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@Zip", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@Phone", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@TaxStatement", OleDbType.VarChar, 100),
                                     Repository.CreateParameter("@TaxID", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@CheckPayable", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@EventName", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@EventDate", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@SurchargeTitle", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@Surcharge", OleDbType.Currency, 6),
                                     Repository.CreateParameter("@DefaultPercentage", OleDbType.Currency, 6)
                                 };
                Repository.CacheParameters("Companies_Insert", parameters);
            }

            parameters[0].Value = data.Name;
            parameters[1].Value = data.Address1;
            parameters[2].Value = data.Address2;
            parameters[3].Value = data.City;
            parameters[4].Value = data.State;
            parameters[5].Value = data.Zip;
            parameters[6].Value = data.Phone;
            parameters[7].Value = data.TaxStatement;
            parameters[8].Value = data.TaxId;
            parameters[9].Value = data.CheckPayable;
            parameters[10].Value = data.EventName;
            parameters[11].Value = data.EventDate;
            parameters[12].Value = data.SurchargeTitle;
            parameters[13].Value = data.Surcharge;
            parameters[14].Value = data.DefaultPercentage;

            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    if (repository.ExecuteSP("Companies_Insert", parameters) > 0)
                    {
                        // Ensures the data affected is more than zero (0). If 1, then successful.
                        // This is done to avoid calling scalar value because certain data providers does not allow to query data
                        // table in transaction.
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "Company", ChangedId = data.Id, ChangeFlag = 0 });
                    }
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
        /// Updates Company Information
        /// </summary>
        /// <param name="data">Company Object</param>
        /// <returns>Returns Result Class - True if Correct False if not.</returns>
        public override Result<int> Update(Company data)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Companies_Update");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Organization", OleDbType.VarChar, 255),
                                     Repository.CreateParameter("@Address1", OleDbType.VarChar, 500),
                                     Repository.CreateParameter("@Address2", OleDbType.VarChar, 30),
                                     Repository.CreateParameter("@City", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@State", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@Zip", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@Phone", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@TaxStatement", OleDbType.VarChar, 100),
                                     Repository.CreateParameter("@TaxID", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@CheckPayable", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@EventName", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@EventDate", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@SurchargeTitle", OleDbType.VarChar, 64),
                                     Repository.CreateParameter("@Surcharge", OleDbType.Currency, 6),
                                     Repository.CreateParameter("@DefaultPercentage", OleDbType.Currency, 6),
                                     Repository.CreateParameter("@CompanyID", OleDbType.BigInt, 8)
                                 };
                Repository.CacheParameters("Companies_Update", parameters);
            }

            parameters[0].Value = data.Name;
            parameters[1].Value = data.Address1;
            parameters[2].Value = data.Address2;
            parameters[3].Value = data.City;
            parameters[4].Value = data.State;
            parameters[5].Value = data.Zip;
            parameters[6].Value = data.Phone;
            parameters[7].Value = data.TaxStatement;
            parameters[8].Value = data.TaxId;
            parameters[9].Value = data.CheckPayable;
            parameters[10].Value = data.EventName;
            parameters[11].Value = data.EventDate;
            parameters[12].Value = data.SurchargeTitle;
            parameters[13].Value = data.Surcharge;
            parameters[14].Value = data.DefaultPercentage;
            parameters[15].Value = data.Id;

            //attempts to update and commits transction if successful or rollback if failed.
            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("Companies_Update", parameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "Company", ChangedId = data.Id, ChangeFlag = 1 });
                    }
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
        /// Checks for a Duplicate Company Name.
        /// </summary>
        /// <param name="data">Company Object.</param>
        /// <returns>Result Class True if Duplicate Found, False if not.</returns>
        public Result<bool> Exists(Company data)
        {
            Result<bool> result = new Result<bool> {Data = false, IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Companies_SelectCount");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Classification", OleDbType.VarChar, 255)
                                 };
                Repository.CacheParameters("Companies_SelectCount", parameters);
            }

            parameters[0].Value = data.Name;

            //attempts to check for a duplicate organization name. Returns false in a scenario where exception is encountered
            //and set result failed.
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    result.Data = Convert.ToInt32(repository.ExecuteSPReturnScalar("Companies_SelectCount", parameters)) > 0;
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
        /// The data inserted in the "ItemsCompany" table is auto inserted / increments the Id every time a data is inserted.
        /// If the data was inserted using the above "Insert" method then this method could be used to fetch the Id of the Row.
        /// Warning: Do not use this method to fetch record identity if you are going to use this method outside the class, because
        /// this method will not fetch the records in a defined order.
        /// </summary>
        /// <param name="repository">Repository Object</param>
        /// <returns>Result Object with True / False if Successful</returns>
        public override Result<int> SelectIdentity(Repository repository)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            try
            {
                object obj = repository.ExecuteSPReturnScalar("ItemsCompanies_SelectIdentity");
                result.Data = obj != DBNull.Value ? Convert.ToInt32(obj, System.Globalization.CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Fetches a Company by its Id.
        /// </summary>
        /// <param name="key">int - Id value of the Company.</param>
        /// <returns>Result with the Company object.</returns>
        public override Result<Company> Select(int key)
        {
            Result<Company> result = new Result<Company> {Data = new Company(), IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("Companies_Select");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@CompanyID", OleDbType.BigInt, 8)
                                 };
                Repository.CacheParameters("Companies_Select", parameters);
            }

            parameters[0].Value = key;

            //This method checks whether the particular company id exists. If not, sets result failed and returns null result.
            //if the key / company id exists, then it returns the requested company object.
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("Companies_Select", parameters))
                    {
                        if (!reader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            if (reader.Read())
                            {
                                result.Data = Company.Create(reader);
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
        /// Fetches a Company from the Items Company table by its Id.
        /// </summary>
        /// <param name="key">int - Id value of the Company.</param>
        /// <returns>Result with the Company object.</returns>
        public override Result<Company> SelectV1(int key)
        {
            Result<Company> result = new Result<Company> {Data = new Company(), IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("ItemsCompany_Select");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 8)
                                 };
                Repository.CacheParameters("ItemsCompany_Select", parameters);
            }

            parameters[0].Value = key;

            //This method checks whether the particular company id exists. If not, sets result failed and returns null result.
            //if the key / company id exists, then it returns the requested company object.
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("ItemsCompany_Select", parameters))
                    {
                        if (!reader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            if (reader.Read())
                            {
                                result.Data = Company.CreateV1(reader);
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
        /// The method inserts a Company Name in the Items Company table.
        /// </summary>
        /// <param name="data">Company Object</param>
        /// <returns>Result Class - True if Successful and False if not.</returns>
        public override Result<int> InsertV1(Company data)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("ItemsCompany_Insert");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Company", OleDbType.VarChar, 60)
                                 };
                Repository.CacheParameters("ItemsCompany_Insert", parameters);
            }

            parameters[0].Value = data.Name;

            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    if (repository.ExecuteSP("ItemsCompany_Insert", parameters) > 0)
                    {
                        // Ensures the data affected is more than zero (0). If 1, then successful.
                        // This is done to avoid calling scalar value because certain data providers does not allow to query data
                        // table in transaction.
                        result.Data = SelectIdentityV1(repository).Data;
                        data.Id = result.Data;
                    }
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "Items", ChangedId = data.Id, ChangeFlag = 0 });
                    }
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
        /// Deletes the record from the company table.
        /// </summary>
        /// <param name="key">Company ID</param>
        /// <returns>Result Class</returns>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int> {Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("ItemsCompany_Delete");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key)
                                 };
                Repository.CacheParameters("ItemsCompany_Delete", parameters);
            }

            parameters[0].Value = key;

            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("ItemsCompany_Delete", parameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "Items", ChangedId = key, ChangeFlag = 2 });
                    }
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
        /// Checks if company tag exits.
        /// </summary>
        /// <param name="sCompanyTag">CompanyTag</param>
        /// <param name="Id">CompanyID</param>
        /// <returns>Result with true or false</returns>
        public virtual Result<bool> IsTagExists(String sCompanyTag, int Id)
        {
            Result<bool> result = new Result<bool> {Data = true, IsSuccessful = true, ReasonForFailure = string.Empty};

            string companyTag = (sCompanyTag ?? string.Empty).Replace("'", "''");
            string sSQLSelect = "SELECT Company FROM CompanyList WHERE [Company] = '" + companyTag + "'; ";
            if (Id > 0)
            {
                sSQLSelect = "SELECT Company FROM CompanyList WHERE [Company] = '" + companyTag + "' and ID <> " + Id + " ; ";
            }

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sSQLSelect))
                    {
                        result.Data = reader.HasRows;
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
        /// Updates the data in the Items Company.
        /// </summary>
        /// <param name="data">Company Object</param>
        /// <returns>Result class</returns>
        public override Result<int> UpdateV1(Company data)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            //the parameter identification number should exactly match with the sql parameter number.
            //Though it is not required to do in each case but to maintain standard code.
            OleDbParameter[] parameters = Repository.GetCachedParameters("ItemsCompany_Update");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Company", OleDbType.VarChar, 60),
                                     Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                 };
                Repository.CacheParameters("ItemsCompany_Update", parameters);
            }

            parameters[0].Value = data.Name;
            parameters[1].Value = data.Id;

            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("ItemsCompany_Update", parameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "Items", ChangedId = data.Id, ChangeFlag = 1 });
                    }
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
        /// This method returns the data inserted Identity. If this method is called before inserting the data in ItemsCompany, this
        /// might return a DBNull value, in which case the value 0 is returned.
        /// </summary>
        /// <param name="repository">Repository of OleDbType</param>
        /// <returns>Result with value 0 or Identity Value.</returns>
        public override Result<int> SelectIdentityV1(Repository repository)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            try
            {
                object obj = repository.ExecuteSPReturnScalar("ItemsCompany_SelectIdentity");
                result.Data = obj != DBNull.Value ? Convert.ToInt32(obj, System.Globalization.CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Fetches all the data objects by page number and page size and returns 
        /// paged collection result containing the corresponding data objects
        /// </summary>
        /// <param name="pagedSearchCriteria">IPagedSearchCriteria object containing the page number, 
        /// page size and the list to query</param>
        /// <returns>PagedCollectionResult containing the list of data objects, total data objects 
        /// in the database and other necessary information</returns>
        public override PagedCollectionResult<Company> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            PagedCollectionResult<Company> result = new PagedCollectionResult<Company>
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };

            string moduleName = (pagedSearchCriteria.PageVal == 1) ? "ItemsCompanyUnique_SelectAll" : "AttendeesCompany_SelectAll";

            OleDbParameter[] parameters = Repository.GetCachedParameters(moduleName);
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                                     Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4)
                                 };
                Repository.CacheParameters(moduleName, parameters);
            }

            parameters[0].Value = pagedSearchCriteria.PageSize;
            parameters[1].Value = pagedSearchCriteria.PageNumber;
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    int totalRows = (pagedSearchCriteria.PageVal == 1) ? 
                        Convert.ToInt32(repository.ExecuteSPReturnScalar("ItemsCompany_SelectCount")) :
                        Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesCompany_SelectCount"));
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRows;
                    parameters[0].Value = pagedSearchCriteria.PageSize;
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR(moduleName, parameters))
                    {
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (reader.Read()) //Move the reader to first row.
                            {
                                result.Data.Add(Company.CreateV1(reader));
                            }
                        }
                    }
                    result.PageSize = pagedSearchCriteria.PageSize;
                    result.TotalRows = totalRows;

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

        /// <summary>
        /// Fetches a Company from the Attendees Company table by its Id.
        /// </summary>
        /// <param name="key">Int (Id)</param>
        /// <returns>If Record Found, Returns the Company Object. Else returns an empty object with Result.IsSuccesful False</returns>
        public override Result<Company> SelectV2(int key)
        {
            Result<Company> result = new Result<Company> {Data = new Company(), IsSuccessful = true, ReasonForFailure = string.Empty};

            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesCompany_Select");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 8)
                                 };
                Repository.CacheParameters("AttendeesCompany_Select", parameters);
            }

            parameters[0].Value = key;
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("AttendeesCompany_Select", parameters))
                    {
                        if (!reader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            if (reader.Read()) //Move the reader to first row.
                            {
                                result.Data = Company.CreateV1(reader);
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
        /// Checks if a Company Tag Exists among the attendee companies. The method returns success fail accordingly.
        /// If the company tag already exists, then it sets the data to true otherwise false.
        /// </summary>
        /// <param name="sCompanyTag">String (Company Tag)</param>
        /// <param name="Id">Int (Company Id)</param>
        /// <returns>Result Object set with IsSuccessful true / false and Data true / false.</returns>
        public virtual Result<bool> IsTagExistsV1(String sCompanyTag, int Id)
        {
            Result<bool> result = new Result<bool> {Data = true, IsSuccessful = true, ReasonForFailure = string.Empty};

            string companyTag = (sCompanyTag ?? string.Empty).Replace("'", "''");
            string sSQLSelect = "SELECT Company FROM CompanyAttendees WHERE [Company] = '" + companyTag + "'; ";
            if (Id > 0)
            {
                sSQLSelect = "SELECT Company FROM CompanyAttendees WHERE [Company] = '" + companyTag + "' and ID <> " + Id + " ; ";
            }

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(sSQLSelect))
                    {
                        result.Data = reader.HasRows;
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
        /// Inserts a Company Record in the Company DB.
        /// </summary>
        /// <param name="data">Company Object</param>
        /// <returns>Result Object with IsSuccessful and Data >0 if done correctly, false with reason for failure.</returns>
        public override Result<int> InsertV2(Company data)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesCompany_Insert");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Company", OleDbType.VarChar, 60)
                                 };
                Repository.CacheParameters("AttendeesCompany_Insert", parameters);
            }

            parameters[0].Value = data.Name;

            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    if (repository.ExecuteSP("AttendeesCompany_Insert", parameters) > 0)
                    {
                        // Ensures the data affected is more than zero (0). If 1, then successful.
                        // This is done to avoid calling scalar value because certain data providers does not allow to query data
                        // table in transaction.
                        result.Data = SelectIdentityV2(repository).Data;
                        data.Id = result.Data;
                    }
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "CompanyAttendees", ChangedId = data.Id, ChangeFlag = 0 });
                    }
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
        /// Updates a Company Record in the Attendees Company table.
        /// </summary>
        /// <param name="data">Company Object</param>
        /// <returns>Result Object With Success and Value </returns>
        public override Result<int> UpdateV2(Company data)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesCompany_Update");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Company", OleDbType.VarChar, 60),
                                     Repository.CreateParameter("@Id", OleDbType.Integer, 30)
                                 };
                Repository.CacheParameters("AttendeesCompany_Update", parameters);
            }

            parameters[0].Value = data.Name;
            parameters[1].Value = data.Id;
            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("AttendeesCompany_Update", parameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "CompanyAttendees", ChangedId = data.Id, ChangeFlag = 1 });
                    }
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
        /// This function returns the identity value i.e. created from the last record insert. The identity in auto incrementing
        /// hence the method can be used to insert and fetch the same Record Identity. Don't use this method to fetch record by 
        /// identity from outside.
        /// </summary>
        /// <param name="repository">Repository Object</param>
        /// <returns>Result Object Returns Int value Id.</returns>
        public override Result<int> SelectIdentityV2(Repository repository)
        {
            Result<int> result = new Result<int> {Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty};

            try
            {
                object obj = repository.ExecuteSPReturnScalar("AttendeesCompany_SelectIdentity");
                result.Data = obj != DBNull.Value ? Convert.ToInt32(obj, System.Globalization.CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;

        }


        /// <summary>
        /// Deletes a Record by ID
        /// </summary>
        /// <param name="key">Int (ID)</param>
        /// <returns>Result Object</returns>
        public override Result<int> DeleteV1(int key)
        {
            Result<int> result = new Result<int> {Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true};

            OleDbParameter[] parameters = Repository.GetCachedParameters("AttendeesCompany_Delete");
            if (parameters == null)
            {
                parameters = new[]
                                 {
                                     Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key)
                                 };
                Repository.CacheParameters("AttendeesCompany_Delete", parameters);
            }

            parameters[0].Value = key;

            // In a scenario where Offline to Online is being developed, then we should be able to use 
            // TRANSACTION and Insert the data into another table and fetch it in a Transaction.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("AttendeesCompany_Delete", parameters);
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        // A record is inserted in Offline Changes table so that online user can sync the data.
                        using (OfflineChangeDataAccess odac = new OfflineChangeDataAccess(AppSettings))
                            odac.Save(repository, new OfflineChange { TableName = "CompanyAttendees", ChangedId = key, ChangeFlag = 2 });
                    }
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
        #endregion
    }
}
