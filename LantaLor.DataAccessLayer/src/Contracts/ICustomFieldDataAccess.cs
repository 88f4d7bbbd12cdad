/*
 * Extends int-keyed CustomField access with SelectAllCustomField, which returns a single
 * Result<CustomField> rather than a collection.
 */
using System.Data.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    using BusinessObjects;

    public interface ICustomFieldDataAccess : IDataAccess<CustomField, int>
    {
        Result<CustomField> SelectAllCustomField();
    }
}
