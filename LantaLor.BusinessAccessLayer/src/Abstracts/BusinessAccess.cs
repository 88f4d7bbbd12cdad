/*
 * Generic business layer over a data-access repository for one entity type keyed by TId. Each
 * CRUD, list and paged-list call is passed unchanged to the repository given to the constructor.
 * The repository's Result, CollectionResult or PagedCollectionResult is returned as is. Members
 * are virtual so entity-specific subclasses can add checks, such as skipping or updating
 * duplicates on insert.
 */
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Contracts;


namespace LantaLor.BusinessAccessLayer.Abstracts
{
    public class BusinessAccess<TEntity, TId> : IBusinessAccess<TEntity, TId>
        where TEntity :class
    {
        /// <summary>
        /// Private, so subclasses that need repository methods beyond the generic contract keep
        /// their own typed reference to the same object.
        /// </summary>
        private readonly IDataAccess<TEntity, TId> _repository;

        public BusinessAccess(IDataAccess<TEntity, TId> repository)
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

        #region IBusinessAccess<TEntity,TId> Members

        public virtual PagedCollectionResult<TEntity> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAll(pagedSearchCriteria);
        }




        #endregion
    }
}
