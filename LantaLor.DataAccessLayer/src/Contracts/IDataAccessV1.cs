/*
 * Mirrors the core of IDataAccess without the V1 and V2 groups, except that Update and Delete
 * return Result<string> instead of Result<int>.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IDataAccessV1<TObject, TKey>
	{
		Result<TKey> Insert(TObject data);

		Result<string> Update(TObject data);

		Result<TObject> Select(TKey key);

		Result<TKey> SelectIdentity(Repository repository);

		PagedCollectionResult<TObject> SelectAll(IPagedSearchCriteria pagedSearchCriteria);

		CollectionResult<TObject> SelectAll(ISearchCriteria searchCriteria);

		CollectionResult<TObject> SelectAll();

		Result<string> Delete(TKey key);
	}
}
