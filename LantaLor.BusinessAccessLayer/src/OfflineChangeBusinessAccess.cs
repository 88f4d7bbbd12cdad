/*
 * Offline-change business access that adds Save, an upsert on top of the generic CRUD base.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class OfflineChangeBusinessAccess : BusinessAccess<OfflineChange, int>, IOfflineChangeBusinessAccess, IBusinessAccess<OfflineChange, int>
    {
        private readonly IOfflineChangeDataAccess _repository;

        public OfflineChangeBusinessAccess(IOfflineChangeDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }
        #region IOfflineChangeBusinessAccess Members

        public Result<int> Save(OfflineChange data)
        {
            // Update runs when the repository reports the change as existing and Insert otherwise.
            // The inherited Insert stays a plain insert with no existence check.
            return _repository.Exists(data).Data ? _repository.Update(data) : _repository.Insert(data);
        }

        #endregion
    }
}
