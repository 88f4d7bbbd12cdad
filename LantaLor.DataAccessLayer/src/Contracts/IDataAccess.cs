/*
 * Generic contract for one stored object type keyed by TKey. Insert hands back the key, Update and
 * Delete return an int result, and SelectAll comes in paged, criteria and unfiltered forms.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IDataAccess<TObject, TKey>
	{
		Result<TKey> Insert(TObject data);

		Result<int> Update(TObject data);

		Result<TObject> Select(TKey key);

		Result<TKey> SelectIdentity(Repository repository);

		PagedCollectionResult<TObject> SelectAll(IPagedSearchCriteria pagedSearchCriteria);

		CollectionResult<TObject> SelectAll(ISearchCriteria searchCriteria);

		CollectionResult<TObject> SelectAll();

		Result<int> Delete(TKey key);

		#region
		/// <summary>
		/// The V1 group repeats select, insert, update and delete under suffixed names.
		/// </summary>
		Result<TObject> SelectV1(TKey key);

		Result<TKey> InsertV1(TObject data);

		Result<int> UpdateV1(TObject data);

		Result<int> DeleteV1(TKey key);
		#endregion

		#region

		/// <summary>
		/// The V2 group has no delete counterpart, unlike the V1 group.
		/// </summary>
		Result<TObject> SelectV2(TKey key);

		Result<TKey> InsertV2(TObject data);

		Result<int> UpdateV2(TObject data);
		#endregion
	}
}
