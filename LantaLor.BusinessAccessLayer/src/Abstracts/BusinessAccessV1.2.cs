/*
 * Same pass-through base as BusinessAccess, but built on IDataAccessV1, whose Update and Delete
 * return Result<string> rather than Result<int>. Each call goes straight to the repository, and
 * its result comes back unchanged. It has no V1 or V2 variants. Dispose runs once and then clears
 * the repository reference; after that, any forwarding call throws NullReferenceException.
 */
using System;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer.Abstracts
{
    public abstract class BusinessAccessV1<TObject, TKey> : IBusinessAccessV1<TObject, TKey>, IDisposable
    {
        private IDataAccessV1<TObject, TKey> _repository;

        #region Protected Constructor(s)
        protected BusinessAccessV1(IDataAccessV1<TObject, TKey> repository)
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

        /// <summary>
        /// The string payload comes from the repository untouched; this layer neither reads nor
        /// checks it.
        /// </summary>
        public virtual Result<string> Update(TObject data)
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

        public virtual Result<string> Delete(TKey key)
        {
            return _repository.Delete(key);
        }
        #endregion

        #region "IDisposable Members"
        private bool Disposed { get; set; }

        /// <summary>
        /// Repeated calls return at the Disposed check. The repository is dropped here but never
        /// disposed.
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

        #endregion
    }
}
