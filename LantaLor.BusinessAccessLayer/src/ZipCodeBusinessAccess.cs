/*
 * ZipCode business access: the generic int-keyed CRUD from the base, plus tag-existence checks
 * forwarded to IZipCodeDataAccess.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class ZipCodeBusinessAccess : BusinessAccess<ZipCode, int>, IZipCodeBusinessAccess
    {
        /// <summary>
        /// Holds the repository with its specific type for the tag checks; the base keeps its own
        /// reference for CRUD.
        /// </summary>
        private readonly IZipCodeDataAccess _repository;

        #region Constructor(s)
        public ZipCodeBusinessAccess(IZipCodeDataAccess repository): base(repository)
        {
            _repository = repository;
        }
        #endregion

        # region Public Method(s)
        public virtual Result<bool> IsTagExists(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }
        /// <summary>
        /// Passes its arguments to the repository's IsTagExists, the same call made by the method
        /// above, so both return identical results.
        /// </summary>
        public virtual Result<bool> IsTagExistsV1(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }
        #endregion
    }
}
