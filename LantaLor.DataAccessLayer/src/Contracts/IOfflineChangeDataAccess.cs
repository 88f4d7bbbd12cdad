/*
 * Declares the offline-change contract on top of integer-keyed operations. It adds existence
 * checks, inserts and saves, each with and without a Repository. Its string and custom-field
 * lookups list classifications, types, categories and custom fields.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IOfflineChangeDataAccess : IDataAccess<OfflineChange, int>
	{
		Result<bool> Exists(OfflineChange data);

		Result<bool> Exists(Repository repository, OfflineChange data);

		Result<int> Insert(Repository repository, OfflineChange data);

		Result<int> Save(OfflineChange data);

		Result<int> Save(Repository repository, OfflineChange data);

		/// <summary>
		/// changeFlag is 0 when the caller omits it, and the ids come back as long even though
		/// OfflineChange is keyed by int.
		/// </summary>
		CollectionResult<long> SelectAllOfflineIdsByTable(string tableName, int changeFlag = 0);

		CollectionResult<string> SelectAllClassifications();

		CollectionResult<string> SelectAllTypes();

		CollectionResult<string> SelectAllCategories();

		CollectionResult<CustomField> SelectAllCustomFields();
	}
}
