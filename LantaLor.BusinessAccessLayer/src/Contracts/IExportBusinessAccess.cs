/*
 * Contract for writing a collection to toPath, with an isTemplate flag passed through to the
 * implementation.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IExportBusinessAccess<TObject>
    {
        Result<int> ExportAll(Collection<TObject> data, string toPath, bool isTemplate);
    }
}
