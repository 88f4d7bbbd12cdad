/*
 * Business access for catalogue items. Most members hand their arguments to the item repository
 * and return its result, covering catalogue-number lookups, several list and paged queries, import
 * from a path and export to one. Two members hold logic of their own. GenerateCatalogueNumbers
 * walks a collection and assigns consecutive catalogue numbers one repository update at a time,
 * stopping at the first failure. IsValid checks that an item carries a title before import and
 * turns any problem into a failed Result<bool> rather than an exception.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Contracts;
using System;
using System.Collections.ObjectModel;

namespace LantaLor.BusinessAccessLayer
{
    public class ItemBusinessAccess : BusinessAccess<Item, int>, IItemBusinessAccess, IBusinessAccess<Item, int>, IImportBusinessAccess<Item>, IExportBusinessAccess<Item>
    {
        /// <summary>
        /// The same repository the base uses for CRUD, kept typed so the item-only methods can
        /// reach it.
        /// </summary>
        private readonly IItemDataAccess _repository;

        public ItemBusinessAccess(IItemDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region Synchronous Methods

        #region IItemBusinessAccess Members

        public virtual CollectionResult<Item> SelectAllCatalogueNumbers(ISearchCriteria criteria)
        {
            return _repository.SelectAllCatalogueNumbers(criteria);
        }

        /// <summary>
        /// Numbers follow the collection's order: for three items and startNumber 100, the updates
        /// set 100, 101 and 102. The method returns the result of the last update attempted. An
        /// empty collection returns the initial success with Data 0, and a null collection throws
        /// when enumerated.
        /// </summary>
        public virtual Result<int> GenerateCatalogueNumbers(Collection<Item> data, int startNumber)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            foreach (Item info in data)
            {
                // Each item is written on its own, so when a later update fails, the earlier items
                // have already been sent to the repository.
                result = _repository.UpdateCatalogueNumber(info.Id, startNumber);
                if (!result.IsSuccessful)
                {
                    // Breaking here returns the failing result, and the remaining items are not
                    // updated.
                    break;
                }

                startNumber++;
            }

            return result;
        }
        #endregion

        #region IItemBusinessAccess Members
        public CollectionResult<Item> SelectAll(string fromPath)
        {
            return _repository.SelectAll(fromPath);
        }
        /// <summary>
        /// Both counters are passed by reference straight to the repository, so the caller sees
        /// whatever values the repository leaves in them.
        /// </summary>
        public Result<int> ImportAll(Collection<Item> data, ref int updatecount, ref int insercount)
        {
            return _repository.ImportAll(data, ref updatecount, ref insercount);
        }
        /// <summary>
        /// Failures are reported in the result, not thrown: a null or empty Title gives
        /// IsSuccessful false, Data false, and the exception message as ReasonForFailure.
        /// </summary>
        public virtual Result<bool> IsValid(Item data)
        {
            Result<bool> result = new Result<bool> { IsSuccessful = true, Data = true, ReasonForFailure = string.Empty };

            try
            {
                // Reading data.Title happens inside the try, so a null item also ends in a failed
                // result, carrying the NullReferenceException message.
                if (string.IsNullOrEmpty(data.Title))
                {
                    // Throwing here sends this rule through the single catch block that builds the
                    // failure result.
                    throw new Exception("Mandatory data (Title) is missing from your import records");
                }
            }
            catch (Exception exc)
            {
                result.IsSuccessful = false;
                result.Data = false;
                result.ReasonForFailure = exc.Message;
            }

            return result;
        }
        #endregion

        #region IItemBusinessAccess Members

        public Result<int> ExportAll(Collection<Item> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAll(data, toPath, isTemplate);
        }
        public Result<int> ExportAllNew(Collection<Item> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAllNew(data, toPath, isTemplate);
        }

        #endregion

        #region IItemBusinessAccess Members


        public virtual Result<Item> SelectCatalogueNumber(int catalogueNumber)
        {
            return _repository.SelectCatalogueNumber(catalogueNumber);
        }

        /// <summary>
        /// Answers only whether the number is present, as a bool.
        /// </summary>
        public virtual Result<bool> ItemNumberIsExists(int catalogueNumber)
        {
            return _repository.ItemNumberIsExists(catalogueNumber);
        }

        /// <summary>
        /// Unlike ItemNumberIsExists, this returns the matching Item itself inside the Result.
        /// </summary>
        public virtual Result<Item> CatalogueNumberIsExists(int catalogueNumber)
        {
            return _repository.CatalogueNumberIsExists(catalogueNumber);
        }

        /// <summary>
        /// Takes the item id as well as the catalogue number and passes both to the repository,
        /// which decides how the id affects the check.
        /// </summary>
        public virtual Result<bool> UpdateItemNumberIsExists(int catalogueNumber, int ItemId)
        {
            return _repository.UpdateItemNumberIsExists(catalogueNumber, ItemId);
        }

        #endregion

        public virtual CollectionResult<Item> SelectAllItems()
        {
            return _repository.SelectAllItems();
        }
        public virtual CollectionResult<Item> SelectAllItem()
        {
            return _repository.SelectAllItem();
        }
        public virtual CollectionResult<Companies> SelectAllItemCompany()
        {
            return _repository.SelectAllItemCompany();
        }
        public virtual CollectionResult<Category> SelectAllCategory()
        {
            return _repository.SelectAllCategory();
        }
        public virtual CollectionResult<Item1> SelectAllItem1()
        {
            return _repository.SelectAllItem1();
        }
        public virtual CollectionResult<Item2> SelectAllItem2()
        {
            return _repository.SelectAllItem2();
        }
        public virtual CollectionResult<Item3> SelectAllItem3()
        {
            return _repository.SelectAllItem3();
        }
        public virtual CollectionResult<Item4> SelectAllItem4()
        {
            return _repository.SelectAllItem4();
        }
        public virtual Result<int> GetTotalRecords()
        {
            return _repository.GetTotalRecords();
        }
        public virtual Result<int> GetCatalogMax()
        {
            return _repository.GetCatalogMax();
        }

        /// <summary>
        /// A separate paged query from the inherited SelectAll(IPagedSearchCriteria); the criteria
        /// go unchanged to the repository's SelectAllNew.
        /// </summary>
        public virtual PagedCollectionResult<Item> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAllNew(pagedSearchCriteria);
        }

        #region IItemBusinessAccess Members

        public virtual CollectionResult<Item> SelectAllItemNew()
        {
            return _repository.SelectAllItemNew();
        }

        #endregion

        #region IItemBusinessAccess Members

        public CollectionResult<Item> SelectAllItemsV1()
        {
            return _repository.SelectAllItemsV1();
        }

        #endregion

        public Result<int> ExportAllNew1(Collection<Item> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAllNew1(data, toPath, isTemplate);
        }

        #region IItemBusinessAccess Members

        public virtual PagedCollectionResult<Item> SelectAllNewBasket(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAllNewBasket(pagedSearchCriteria);
        }

        /// <summary>
        /// The item id is taken as a string and passed unparsed to the repository.
        /// </summary>
        public CollectionResult<Item> GetCatalogueNumber(string ItemID)
        {
            return _repository.GetCatalogueNumber(ItemID);
        }

        #endregion

        #endregion

        public virtual PagedCollectionResult<Item> SelectAllNewV1(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAllNewV1(pagedSearchCriteria);
        }
    }
}
