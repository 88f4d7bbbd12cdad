/*
 * Variant of the generic CRUD contract in which Update and Delete report a string instead of an
 * int. Insert still returns the key, and the three SelectAll overloads match the base contract.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IBusinessAccessV1<TObject, TKey>
    {
        #region "Member(s)"
        Result<TKey> Insert(TObject data);

        Result<string> Update(TObject data);

        Result<TObject> Select(TKey key);

        PagedCollectionResult<TObject> SelectAll(IPagedSearchCriteria pagedSearchCriteria);

        CollectionResult<TObject> SelectAll(ISearchCriteria searchCriteria);

        CollectionResult<TObject> SelectAll();

        Result<string> Delete(TKey key);
        #endregion
    }
}
