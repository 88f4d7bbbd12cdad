/*
 * Declares the customer data contract, joining the generic integer-keyed operations of IDataAccess
 * with path-based import and export, then adding customer queries for paddle numbers, the express
 * flag, lookup lists and record counts. Several operations come in pairs, one also taking a
 * Repository argument and one taking only the data.
 */
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	/// <summary>
	/// Because this inherits IImportDataAccess and IExportDataAccess as well, an implementer must
	/// also supply SelectAll(string), ImportAll, CreateTable, ExportAll, ExportAllNew and Export
	/// for Customer.
	/// </summary>
	public interface ICustomerDataAccess : IDataAccess<Customer, int>, IImportDataAccess<Customer>, IExportDataAccess<Customer>
	{
		Result<int> Insert(Repository repository, Customer data);

		Result<int> Update(Repository repository, Customer data);

		Result<bool> Exists(Customer data);

		Result<bool> Exists(Repository repository, Customer data);

		CollectionResult<Customer> SelectAllPaddleNumbers();

		Result<int> UpdatePaddleNumber(int customerId, int paddleNumber);

		Result<bool> SelectIfExpress(int paddleNumber);

		Result<int> UpdateIfExpress(bool ifExpress, int paddleNumber);

		Result<bool> PaddleNumberIsExists(int paddleNumber);

		Result<Customer> SelectBidder(int paddleNumber);

        CollectionResult<ZipCode> SelectAllPostalCode();

        CollectionResult<CustomerCompany> CompanySelectAll();

        CollectionResult<Sponser> SelectAllSponserlevel();

        CollectionResult<City> SelectAllCity();

        CollectionResult<State> SelectAllState();

		Result<int> GetTotalRecords();

		Result<int> GetPaddleMax();

		Result<int> GetIfExpressTotalRecords();

		PagedCollectionResult<Customer> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria);

		CollectionResult<Customer> SelectAllCustomer();

		/// <summary>
		/// Takes the customer id as well as the paddle number, unlike PaddleNumberIsExists, which
		/// takes only the number.
		/// </summary>
		Result<bool> UpdatePaddleNumberIsExists(int paddleNumber, int customerId);

		CollectionResult<Customer> SelectAllCustomerNew();
    }
}
