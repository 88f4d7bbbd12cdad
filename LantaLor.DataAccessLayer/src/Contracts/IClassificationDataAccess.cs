/*
 * Extends int-keyed Classification access with existence checks, a Repository insert and a
 * tag-name check.
 */
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface IClassificationDataAccess : IDataAccess<Classification, int>
    {
        Result<bool> Exists(Classification data);

        Result<bool> Exists(Repository repository, Classification data);

        Result<int> Insert(Repository repository, Classification data);

        Result<bool> IsTagExists(string tagname);
        /// <summary>
        /// Takes a string parameter named CategoryName and returns nothing, so callers get no
        /// Result back.
        /// </summary>
        void Delete(string CategoryName);
    }
}
