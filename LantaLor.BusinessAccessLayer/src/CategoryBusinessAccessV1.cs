/*
 * V1 category business access with string keys. Insert consults the repository's existence check
 * first and inserts only categories it does not already know. The tag lookup is passed through
 * unchanged.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class CategoryBusinessAccessV1 : BusinessAccessV1<Category, string>, ICategoryBusinessAccessV1, IBusinessAccessV1<Category, string>
    {
        private readonly ICategoryDataAccessV1 _repository;

        public CategoryBusinessAccessV1(ICategoryDataAccessV1 repository)
            : base(repository)
        {
            _repository = repository;
        }
        public override Result<string> Insert(Category data)
        {
            Result<string> result;

            // Only Data is read from the existence result, not its success flag.
            if (_repository.Exists(data).Data)
            {
                // With string keys, a skipped duplicate is reported as success with Data null
                // instead of a new key.
                result = new Result<string> { Data = null, IsSuccessful = true, ReasonForFailure = string.Empty };
            }
            else
            {
                result = _repository.Insert(data);
            }

            return result;
        }

        #region ICategoryBusinessAccessV1 Members

        public virtual Result<bool> IsTagExists(string tagname)
        {
            return _repository.IsTagExists(tagname);
        }

        #endregion
    }
}
