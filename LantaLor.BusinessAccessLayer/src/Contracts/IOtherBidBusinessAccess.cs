/*
 * OtherBid contract with int-keyed CRUD, a record count, a decimal price total, and two
 * non-catalogue listings: one full and one top selection.
 */
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IOtherBidBusinessAccess : IBusinessAccess<OtherBid, int>
    {
        Result<int> GetTotalRecords();
        Result<decimal> GetTotalPrice();
        CollectionResult<OtherBid> NoncatalogueSelectAll();
        CollectionResult<OtherBid> NoncatalogueTopSelect();
    }
}
