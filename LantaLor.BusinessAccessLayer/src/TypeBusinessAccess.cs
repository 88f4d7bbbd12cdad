/*
 * Business access for Type entities whose Insert skips records the repository already reports as
 * existing; all other calls come unchanged from the generic base.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class TypeBusinessAccess : BusinessAccess<Type, int>, ITypeBusinessAccess, IBusinessAccess<Type, int>
    {
        private readonly ITypeDataAccess _repository;

        public TypeBusinessAccess(ITypeDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        public override Result<int> Insert(Type data)
        {
            Result<int> result;

            // Only Data of the existence check decides the branch. A duplicate is not inserted and
            // comes back as success with Data 0 in place of an id.
            if (_repository.Exists(data).Data)
            {
                result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            }
            else
            {
                result = _repository.Insert(data);
            }

            return result;
        }
    }
}
