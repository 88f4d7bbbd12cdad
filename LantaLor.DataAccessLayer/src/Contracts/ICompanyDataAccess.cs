/*
 * Extends int-keyed Company access with an existence check and two tag checks, IsTagExists and
 * IsTagExistsV1, each taking a name and an int id.
 */
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface ICompanyDataAccess : IDataAccess<Company, int>
    {
        Result<bool> Exists(Company data);

        Result<bool> IsTagExists(string tagname, int id);

        Result<bool> IsTagExistsV1(string tagname, int id);
    }
}
