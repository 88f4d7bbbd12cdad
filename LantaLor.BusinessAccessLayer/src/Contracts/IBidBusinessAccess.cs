/*
 * Bid contract with int-keyed CRUD, file import and export, a record count, a decimal price total
 * and an unpaged listing of all bids.
 */
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IBidBusinessAccess : IBusinessAccess<Bid, int>, IImportBusinessAccess<Bid>, IExportBusinessAccess<Bid>
    {
        Result<int> GetTotalRecords();
        Result<decimal> GetTotalPrice();
        CollectionResult<Bid> SelectAllBid();
    }
}
