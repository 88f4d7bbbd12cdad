/*
 * Generic business-layer base that forwards each create, read, update, delete and listing call
 * unchanged to an IDataAccess repository supplied at construction. The repository's Result,
 * CollectionResult or PagedCollectionResult is returned as is. Derived classes pass their own
 * repository to the base constructor and add entity-specific calls. The V1 and V2 variants forward
 * the same way but are not members of IBusinessAccess, so callers reach them only through the
 * class type. Dispose runs its teardown once and only drops the repository reference; it does not
 * dispose the repository itself.
 */
using System;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer.Abstracts
{
    public abstract class BusinessAccess<TObject, TKey> : IBusinessAccess<TObject, TKey>, IDisposable
    {
        /// <summary>
        /// Set only by the constructor and cleared by Dispose. Every forwarding method dereferences
        /// it, so a call made after Dispose throws NullReferenceException.
        /// </summary>
        private IDataAccess<TObject, TKey> _repository;

        #region Protected Constructor(s)
        protected BusinessAccess(IDataAccess<TObject, TKey> repository)
        {
            Disposed = false;
            _repository = repository;
        }
        #endregion

        #region "IBusinessAccess Members"
        public virtual Result<TKey> Insert(TObject data)
        {
            return _repository.Insert(data);
        }

        public virtual Result<int> Update(TObject data)
        {
            return _repository.Update(data);
        }

        public virtual Result<TObject> Select(TKey key)
        {
            return _repository.Select(key);
        }

        public virtual PagedCollectionResult<TObject> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAll(pagedSearchCriteria);
        }

        public virtual CollectionResult<TObject> SelectAll()
        {
            return _repository.SelectAll();
        }

        public virtual CollectionResult<TObject> SelectAll(ISearchCriteria searchCriteria)
        {
            return _repository.SelectAll(searchCriteria);
        }

        public virtual Result<int> Delete(TKey key)
        {
            return _repository.Delete(key);
        }
        #endregion

        #region "IDisposable Members"
        /// <summary>
        /// Guards Dispose so that a second call returns early instead of repeating the teardown.
        /// </summary>
        private bool Disposed { get; set; }

        #endregion


        public virtual Result<TObject> SelectV1(TKey key)
        {
            return _repository.SelectV1(key);
        }

        public virtual Result<TKey> InsertV1(TObject data)
        {
            return _repository.InsertV1(data);
        }

        public virtual Result<int> UpdateV1(TObject data)
        {
            return _repository.UpdateV1(data);
        }

        public virtual Result<int> DeleteV1(TKey key)
        {
            return _repository.DeleteV1(key);
        }
        public virtual Result<TObject> SelectV2(TKey key)
        {
            return _repository.SelectV2(key);
        }

        public virtual Result<TKey> InsertV2(TObject data)
        {
            return _repository.InsertV2(data);
        }

        public virtual Result<int> UpdateV2(TObject data)
        {
            return _repository.UpdateV2(data);
        }
        /// <summary>
        /// GC.SuppressFinalize tells the runtime to skip any finalizer for this instance once the
        /// teardown has run.
        /// </summary>
        public void Dispose()
        {
            if (Disposed)
            {
                return;
            }

            _repository = null;
            Disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
