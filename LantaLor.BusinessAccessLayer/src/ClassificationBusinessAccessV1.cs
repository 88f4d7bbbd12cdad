/*
 * String-keyed V1 business access for classifications. Insert asks the repository whether the
 * classification already exists and inserts it only when it does not. The tag lookup goes straight
 * through.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class ClassificationBusinessAccessV1 : BusinessAccessV1<Classification, string>, IClassificationBusinessAccessV1, IBusinessAccessV1<Classification, string>
    {
        private readonly IClassificationDataAccessV1 _repository;

        public ClassificationBusinessAccessV1(IClassificationDataAccessV1 repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region IClassificationBusinessAccessV1 Members

        public virtual Result<bool> IsTagExists(string tagname)
        {
            return _repository.IsTagExists(tagname);
        }

        #endregion
        public override Result<string> Insert(Classification data)
        {
            Result<string> result;

            // Only Data of the existence result is checked and its failure details are ignored, so
            // a failed check reporting false leads to an insert.
            if (_repository.Exists(data).Data)
            {
                // A duplicate yields IsSuccessful true with Data null; a null key here means
                // nothing was inserted.
                result = new Result<string> { Data = null, IsSuccessful = true, ReasonForFailure = string.Empty };
            }
            else
            {
                result = _repository.Insert(data);
            }

            return result;
        }
    }
}
