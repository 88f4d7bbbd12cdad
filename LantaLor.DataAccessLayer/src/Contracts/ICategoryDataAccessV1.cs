/*
 * Category access on the V1 base with string keys, adding existence checks and a tag-name check.
 * Its Repository insert returns Result<string>, matching the key type.
 */
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface ICategoryDataAccessV1 : IDataAccessV1<Category, string>
    {
        Result<bool> Exists(Category data);

        Result<bool> Exists(Repository repository, Category data);

        Result<string> Insert(Repository repository, Category data);

        Result<bool> IsTagExists(string tagname);
    }
}
