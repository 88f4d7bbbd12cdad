/*
 * OfflineChange contract with int-keyed CRUD plus a separate Save that returns an int.
 */
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IOfflineChangeBusinessAccess : IBusinessAccess<OfflineChange, int>
    {
        Result<int> Save(OfflineChange data);
    }
}
