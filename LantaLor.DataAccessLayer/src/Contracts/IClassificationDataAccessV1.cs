/*
 * Classification access on the V1 base with string keys, adding existence checks and a tag-name
 * check.
 */
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface IClassificationDataAccessV1 : IDataAccessV1<Classification, string>
    {
        Result<bool> Exists(Classification data);

        Result<bool> Exists(Repository repository, Classification data);

        /// <summary>
        /// This insert returns Result&lt;int&gt; even though the interface's key type is string.
        /// </summary>
        Result<int> Insert(Repository repository, Classification data);

        Result<bool> IsTagExists(string tagname);
    }
}
