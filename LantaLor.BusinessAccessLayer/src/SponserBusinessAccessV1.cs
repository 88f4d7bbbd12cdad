/*
 * String-keyed V1 business access for Sponser entities that adds no behaviour: each CRUD and list
 * call is inherited from the V1 base and goes straight to the repository.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class SponserBusinessAccessV1 : BusinessAccessV1<Sponser, string>, ISponserBusinessAccessV1, IBusinessAccessV1<Sponser, string>
    {
        private readonly ISponserDataAccessV1 _repository;

        public SponserBusinessAccessV1(ISponserDataAccessV1 repository)
            : base(repository)
        {
            _repository = repository;
        }
    }
}
