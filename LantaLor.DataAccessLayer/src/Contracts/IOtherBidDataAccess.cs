/*
 * Declares the contract for OtherBid records: integer-keyed operations, record count, decimal
 * totals for price and tax, existence checks, and several full or top listings. It also declares
 * path-based import and export.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using System.Collections.ObjectModel;

namespace LantaLor.DataAccessLayer.Contracts
{
	/// <summary>
	/// Does not inherit IImportDataAccess or IExportDataAccess. Instead it declares
	/// SelectAll(string), ImportAll and ExportAll directly with matching signatures, but has no
	/// CreateTable, Export or ExportAllNew.
	/// </summary>
	public interface IOtherBidDataAccess : IDataAccess<OtherBid, int>
	{
		Result<int> GetTotalRecords();

		Result<decimal> GetTotalPrice();

		Result<int> Insert(Repository repository, OtherBid data);

		Result<int> Update(Repository repository, OtherBid data);

		Result<bool> Exists(OtherBid data);

		Result<bool> Exists(Repository repository, OtherBid data);

		CollectionResult<OtherBid> NoncatalogueSelectAll();

		CollectionResult<OtherBid> SelectAllOtherBid();

		CollectionResult<OtherBid> NoncatalogueTopSelect();

		CollectionResult<OtherBid> SelectAll(string fromPath);

		Result<int> ImportAll(Collection<OtherBid> data, ref int updatecount, ref int insercount);

		Result<int> ExportAll(Collection<OtherBid> data, string toPath, bool isTemplate);

		/// <summary>
		/// Same parameters as ExportAll, declared as a separate method.
		/// </summary>
		Result<int> ExportAllNew1(Collection<OtherBid> data, string toPath, bool isTemplate);

		CollectionResult<OtherBid> SelectAllOtherBids();

		Result<decimal> GetTaxAmount();
	}
}
