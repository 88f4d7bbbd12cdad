/*
 * Business access for Sponser entities that adds a tag-existence check and a delete by name, both
 * forwarded to the repository unchanged.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class SponserBusinessAccess : BusinessAccess<Sponser, int>, ISponserBusinessAccess, IBusinessAccess<Sponser, int>
    {
        private readonly ISponserDataAccess _repository;

        public SponserBusinessAccess(ISponserDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region ISponserBusinessAccess Members

        public virtual Result<bool> IsTagExists(string tagname)
        {
            return _repository.IsTagExists(tagname);
        }
        #endregion
        /// <summary>
        /// Unlike the base Delete, which takes an id and returns Result&lt;int&gt;, this deletes by
        /// name and returns nothing to the caller.
        /// </summary>
        public void Delete(string Sponsor)
        {
            _repository.Delete(Sponsor);
        }
    }
}
