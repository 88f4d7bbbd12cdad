/*
 * Extends int-keyed Bid access with the import and export contracts. It adds Repository-taking
 * insert, update and existence overloads, totals for record count and price, and bid listings, one
 * of them filtered by catalogue number.
 */
using System.Data.OleDb;

using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
    public interface IBidDataAccess : IDataAccess<Bid, int>, IImportDataAccess<Bid>, IExportDataAccess<Bid>
    {
        /// <summary>
        /// These overloads sit beside the inherited data-only forms and also take a Repository.
        /// </summary>
        Result<int> Insert(Repository repository, Bid data);

        Result<int> Update(Repository repository, Bid data);

        Result<bool> Exists(Bid data);

        Result<bool> Exists(Repository repository, Bid data);

        Result<int> GetTotalRecords();

        Result<decimal> GetTotalPrice();

        CollectionResult<Bid> SelectAllBid();

        CollectionResult<Bid> SelectAllBids();

        CollectionResult<Bid> SelectAllBidsBasket(int CatalogueNum);
    }
}
