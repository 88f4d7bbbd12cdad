/*
 * Item contract combining int-keyed CRUD, file import and export, catalogue-number lookup,
 * existence checks, and consecutive number generation from a start value. It also provides lookup
 * lists for companies, categories and the Item1 to Item3 types, plus a record count, a catalogue
 * maximum, and paged and unpaged listings.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IItemBusinessAccess : IBusinessAccess<Item, int>, IImportBusinessAccess<Item>, IExportBusinessAccess<Item>
    {
        Result<Item> SelectCatalogueNumber(int catalogueNumber);
        /// <summary>
        /// Returns Result&lt;Item&gt;, while ItemNumberIsExists below answers an existence question
        /// as Result&lt;bool&gt;.
        /// </summary>
        Result<Item> CatalogueNumberIsExists(int catalogueNumber);
        CollectionResult<Item> SelectAllCatalogueNumbers(ISearchCriteria criteria);
        Result<int> GenerateCatalogueNumbers(Collection<Item> data, int startNumber);

        CollectionResult<Companies> SelectAllItemCompany();
        CollectionResult<Category> SelectAllCategory();
        CollectionResult<Item1> SelectAllItem1();
        CollectionResult<Item2> SelectAllItem2();
        CollectionResult<Item3> SelectAllItem3();
        Result<int> GetTotalRecords();
        Result<int> GetCatalogMax();
        PagedCollectionResult<Item> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria);
        CollectionResult<Item> SelectAllItems();
        CollectionResult<Item> SelectAllItem();
        Result<bool> ItemNumberIsExists(int catalogueNumber);
        Result<bool> UpdateItemNumberIsExists(int catalogueNumber, int ItemId);
        CollectionResult<Item> SelectAllItemNew();
    }
}
