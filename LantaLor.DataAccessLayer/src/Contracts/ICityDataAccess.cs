/*
 * Extends int-keyed City access with a Repository existence check and a tag check that also takes
 * an int id.
 */
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface ICityDataAccess : IDataAccess<City, int>
    {
        Result<bool> Exists(Repository repository, City data);

        Result<bool> IsTagExists(string tagname, int id);
    }
}
