/*
 * Same pass-through business layer as the non-V1 base, built on the V1 data-access contract. Each
 * insert, select, update, delete and list call goes straight to the repository, and its result
 * object is returned untouched. The shown subclasses close TId over string, so their inserts
 * report the new key as a string. Methods are virtual so a subclass can intercept Insert before
 * the repository sees it.
 */
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Contracts;


namespace LantaLor.BusinessAccessLayer.Abstracts
{
    public class BusinessAccessV1<TEntity, TId> : IBusinessAccessV1<TEntity, TId>
        where TEntity :class
    {
        private readonly IDataAccessV1<TEntity, TId> _repository;

        public BusinessAccessV1(IDataAccessV1<TEntity, TId> repository)
        {
            _repository = repository;
        }

        #region Synchronous Methods

        public virtual Result<TId> Insert(TEntity data)
        {
            return _repository.Insert(data);
        }

        public virtual Result<TEntity> Select(TId id)
        {
            return _repository.Select(id);
        }

        public virtual Result<TId> Update(TEntity data)
        {
            return _repository.Update(data);
        }

        public virtual Result<TId> Delete(TId id)
        {
            return _repository.Delete(id);
        }

        public virtual CollectionResult<TEntity> SelectAll()
        {
            return _repository.SelectAll();
        }
        #endregion

        #region IBusinessAccessV1<TEntity,TId> Members

        /// <summary>
        /// Paging and filtering are decided wholly by the repository from the criteria; nothing is
        /// checked here.
        /// </summary>
        public virtual PagedCollectionResult<TEntity> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAll(pagedSearchCriteria);
        }




        #endregion
    }
}
