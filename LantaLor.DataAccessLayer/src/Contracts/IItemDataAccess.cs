/*
 * Declares the item data contract, joining integer-keyed operations with import and export. It
 * adds item queries for catalogue numbers, lookup lists for companies, categories and the numbered
 * Item1 to Item4 types, counts, and several paged and unpaged listing variants. Existence checks
 * come both as Exists on a whole Item, with or without a Repository, and as checks on a bare
 * catalogue number.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.OleDb;
using System.Collections.ObjectModel;

namespace LantaLor.DataAccessLayer.Contracts
{
	/// <summary>
	/// Inheriting IImportDataAccess and IExportDataAccess means Item implementers also supply
	/// path-based SelectAll, ImportAll and the table and path export methods.
	/// </summary>
	public interface IItemDataAccess : IDataAccess<Item, int>, IImportDataAccess<Item>, IExportDataAccess<Item>
	{
		Result<int> Insert(Repository repository, Item data);

		Result<int> Update(Repository repository, Item data);

		Result<bool> Exists(Item data);

		Result<bool> Exists(Repository repository, Item data);

		CollectionResult<Item> SelectAllCatalogueNumbers(ISearchCriteria criteria);

		Result<int> UpdateCatalogueNumber(int itemId, int catalogueNumber);

		Result<Item> SelectCatalogueNumber(int catalogueNumber);

		/// <summary>
		/// Returns Result&lt;Item&gt;, not the Result&lt;bool&gt; that ItemNumberIsExists returns
		/// for the same int argument.
		/// </summary>
		Result<Item> CatalogueNumberIsExists(int catalogueNumber);

		CollectionResult<Companies> SelectAllItemCompany();

		CollectionResult<Category> SelectAllCategory();

		CollectionResult<Item1> SelectAllItem1();

		CollectionResult<Item2> SelectAllItem2();

		CollectionResult<Item3> SelectAllItem3();

		CollectionResult<Item4> SelectAllItem4();

		Result<int> GetTotalRecords();

		Result<int> GetCatalogMax();

		PagedCollectionResult<Item> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria);

		CollectionResult<Item> SelectAllItems();

		CollectionResult<Item> SelectAllItem();

		Result<bool> ItemNumberIsExists(int catalogueNumber);

		/// <summary>
		/// Takes the item id as well as the catalogue number, unlike ItemNumberIsExists.
		/// </summary>
		Result<bool> UpdateItemNumberIsExists(int catalogueNumber, int ItemId);

		CollectionResult<Item> SelectAllItemNew();

		CollectionResult<Item> SelectAllItemsV1();

		/// <summary>
		/// A third collection-to-path export alongside the inherited ExportAll and ExportAllNew,
		/// with the same parameters.
		/// </summary>
		Result<int> ExportAllNew1(Collection<Item> data, string toPath, bool isTemplate);

		PagedCollectionResult<Item> SelectAllNewBasket(IPagedSearchCriteria pagedSearchCriteria);


		/// <summary>
		/// Takes the item id as a string and returns a collection of items, not a single one.
		/// </summary>
		CollectionResult<Item> GetCatalogueNumber(string ItemID);

		PagedCollectionResult<Item> SelectAllNewV1(IPagedSearchCriteria pagedSearchCriteria);
	}
}
