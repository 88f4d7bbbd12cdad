/*
 * City business access that adds tag-existence checks to the generic CRUD base; both checks
 * forward the tag name and id to the city repository.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class CityBusinessAccess : BusinessAccess<City, int>, ICityBusinessAccess, IBusinessAccess<City, int>
    {
        private readonly ICityDataAccess _repository;

        public CityBusinessAccess(ICityDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region Synchronous Methods

        public virtual Result<bool> IsTagExists(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }
        /// <summary>
        /// Calls the repository's IsTagExists with the same arguments as the method above, so it
        /// runs the same repository query.
        /// </summary>
        public virtual Result<bool> IsTagExistsV1(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }

        #endregion
    }
}
