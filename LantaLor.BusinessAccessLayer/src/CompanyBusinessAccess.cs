/*
 * Company business access that turns Insert into an upsert and adds two tag-existence checks keyed
 * by tag name and id.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class CompanyBusinessAccess : BusinessAccess<Company, int>, ICompanyBusinessAccess, IBusinessAccess<Company, int>
    {
        private readonly ICompanyDataAccess _repository;

        public CompanyBusinessAccess(ICompanyDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region Synchronous Methods

        public override Result<int> Insert(Company data)
        {
            // An existing company is updated instead, so the returned Result<int> comes from
            // Update in that case and from Insert otherwise. Only Data of the existence check is
            // read.
            return !_repository.Exists(data).Data ? _repository.Insert(data) : _repository.Update(data);
        }

        public virtual Result<bool> IsTagExists(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }
        /// <summary>
        /// Unlike IsTagExists, this goes to the repository's separate V1 query.
        /// </summary>
        public virtual Result<bool> IsTagExistsV1(string tagname, int id)
        {
            return _repository.IsTagExistsV1(tagname, id);
        }

        #endregion
    }
}
