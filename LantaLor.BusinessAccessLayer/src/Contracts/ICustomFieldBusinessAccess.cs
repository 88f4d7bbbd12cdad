/*
 * CustomField contract with the standard int-keyed CRUD plus one lookup that returns a single
 * result rather than a collection.
 */
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface ICustomFieldBusinessAccess : IBusinessAccess<CustomField, int>
    {
         Result<CustomField> SelectAllCustomField();
    }
}
