using System.Collections.ObjectModel;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Result whose Data is a list of rows. Callers create the collection when they build the
    /// result.
    /// </summary>
    public class CollectionResult<T> : Result<Collection<T>>
    {
    }
}
