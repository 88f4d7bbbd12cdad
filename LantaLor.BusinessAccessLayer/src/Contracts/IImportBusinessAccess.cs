/*
 * Contract for reading records from a file path and for importing a collection, with the update
 * and insert counts returned through ref parameters.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IImportBusinessAccess<TObject>
    {
        CollectionResult<TObject> SelectAll(string fromPath);

        Result<int> ImportAll(Collection<TObject> data, ref int updatecount, ref int insertcount);
    }
}
