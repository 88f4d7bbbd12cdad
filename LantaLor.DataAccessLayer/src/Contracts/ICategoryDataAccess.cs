/*
 * Extends int-keyed Category access with existence checks, with and without a Repository, plus a
 * Repository insert, deletion by name and a tag-name check.
 */
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface ICategoryDataAccess : IDataAccess<Category, int>
    {
        Result<bool> Exists(Category data);

        Result<bool> Exists(Repository repository, Category data);

        Result<int> Insert(Repository repository, Category data);
        /// <summary>
        /// Deletion by name returns void, so unlike the Result-returning members here it reports no
        /// outcome.
        /// </summary>
        void Delete(string CategoryName);

        Result<bool> IsTagExists(string tagname);
    }
}
