/*
 * Business access for categories that skips inserting a category the repository already reports as
 * existing. Other calls, including deletion by name and the tag lookup, go straight to the
 * category repository.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class CategoryBusinessAccess : BusinessAccess<Category, int>, ICategoryBusinessAccess, IBusinessAccess<Category, int>
    {
        private readonly ICategoryDataAccess _repository;

        public CategoryBusinessAccess(ICategoryDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }
        public override Result<int> Insert(Category data)
        {
            Result<int> result;

            // Only the Data flag of the existence check is read; its IsSuccessful and
            // ReasonForFailure are not inspected.
            if (_repository.Exists(data).Data)
            {
                // A duplicate is reported as success with Data 0 rather than a new id, and nothing
                // is inserted.
                result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            }
            else
            {
                result = _repository.Insert(data);
            }

            return result;
        }
        /// <summary>
        /// Returns void, so any result the repository produces for the name-based delete is not
        /// passed on.
        /// </summary>
        public void Delete(string CategoryName)
        {
            _repository.Delete(CategoryName);
        }

        #region ICategoryBusinessAccess Members

        public virtual Result<bool> IsTagExists(string tagname)
        {
            return _repository.IsTagExists(tagname);
        }

        #endregion
    }
}
