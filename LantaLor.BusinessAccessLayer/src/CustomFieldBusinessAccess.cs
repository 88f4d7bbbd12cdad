/*
 * Custom-field business access: generic CRUD from the base plus one extra query forwarded to the
 * custom-field repository.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
	public class CustomFieldBusinessAccess : BusinessAccess<CustomField, int>, ICustomFieldBusinessAccess, IBusinessAccess<CustomField, int>
	{
		 private readonly ICustomFieldDataAccess _repository;

		 public CustomFieldBusinessAccess(ICustomFieldDataAccess repository)
			: base(repository)
        {
            _repository = repository;
        }

        #region Synchronous Methods

        /// <summary>
        /// Returns a single Result&lt;CustomField&gt; rather than a CollectionResult, as the
        /// repository provides it.
        /// </summary>
        public virtual Result<CustomField> SelectAllCustomField()
        {
            return _repository.SelectAllCustomField();
        }
        #endregion
    }
}
