/*
 * String-keyed V1 item business access that adds nothing to the V1 base: its CRUD and list calls
 * go straight to the V1 item repository.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class ItemBusinessAccessV1 : BusinessAccessV1<Item, string>, IItemBusinessAccessV1, IBusinessAccessV1<Item, string>
    {
        private readonly IItemDataAccessV1 _repository;

        public ItemBusinessAccessV1(IItemDataAccessV1 repository)
            : base(repository)
        {
            _repository = repository;
        }
    }
}
