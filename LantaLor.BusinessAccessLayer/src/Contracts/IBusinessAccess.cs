/*
 * Generic contract for keyed CRUD plus three SelectAll overloads: unfiltered, filtered by search
 * criteria, and paged. Insert returns the new key, while Update and Delete return an int.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IBusinessAccess<TObject, TKey>
    {
        #region "Member(s)"
        Result<TKey> Insert(TObject data);

        Result<int> Update(TObject data);

        Result<TObject> Select(TKey key);

        PagedCollectionResult<TObject> SelectAll(IPagedSearchCriteria pagedSearchCriteria);

        CollectionResult<TObject> SelectAll(ISearchCriteria searchCriteria);

        CollectionResult<TObject> SelectAll();

        Result<int> Delete(TKey key);
        #endregion
    }
}
