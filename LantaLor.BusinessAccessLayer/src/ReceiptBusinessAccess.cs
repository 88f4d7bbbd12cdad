/*
 * Receipt business access: generic CRUD from the base plus a tag-existence check that forwards the
 * tag name and id to the receipt repository.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;
namespace LantaLor.BusinessAccessLayer
{
    public class ReceiptBusinessAccess : BusinessAccess<Receipt, int>, IReceiptBusinessAccess, IBusinessAccess<Receipt, int>
    {
        private readonly IReceiptDataAccess _repository;

        public ReceiptBusinessAccess(IReceiptDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region Synchronous Methods

        /// <summary>
        /// The id goes with the tag name to the repository, which decides how it affects the match.
        /// </summary>
        public virtual Result<bool> IsTagExists(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }
        #endregion
    }
}
