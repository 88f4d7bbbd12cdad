/*
 * Business access for classifications. Inserts are skipped when the repository reports the
 * classification as existing. Tag lookup and name-based deletion are forwarded to the
 * classification repository unchanged.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class ClassificationBusinessAccess : BusinessAccess<Classification, int>, IClassificationBusinessAccess, IBusinessAccess<Classification, int>
    {
        private readonly IClassificationDataAccess _repository;

        public ClassificationBusinessAccess(IClassificationDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region IClassificationBusinessAccess Members

        public virtual Result<bool> IsTagExists(string tagname)
        {
            return _repository.IsTagExists(tagname);
        }

        #endregion
        public override Result<int> Insert(Classification data)
        {
            Result<int> result;

            // Only the Data flag of Exists decides the branch, so a failed existence check that
            // carries Data false falls through to a normal insert.
            if (_repository.Exists(data).Data)
            {
                // Skipped duplicates come back as success with Data 0 rather than an id.
                result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            }
            else
            {
                result = _repository.Insert(data);
            }

            return result;
        }
        /// <summary>
        /// Returns void, so the caller gets no success flag from the name-based delete.
        /// </summary>
        public void Delete(string ClassifactionName)
        {
            _repository.Delete(ClassifactionName);
        }
    }
}
