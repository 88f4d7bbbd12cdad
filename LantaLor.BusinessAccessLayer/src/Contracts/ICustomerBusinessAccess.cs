/*
 * Customer contract combining int-keyed CRUD, file import and export, and paddle-number assignment
 * and existence checks. It also covers express-flag reads and writes by paddle number, record
 * validation, lookup lists for postal codes, sponsor levels, cities, states and companies, and
 * record counts plus a paddle maximum.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface ICustomerBusinessAccess : IBusinessAccess<Customer, int>, IImportBusinessAccess<Customer>, IExportBusinessAccess<Customer>
    {
        CollectionResult<Customer> SelectAllPaddleNumbers();
        /// <summary>
        /// Assigns consecutive paddle numbers to the given customers, beginning at startNumber.
        /// </summary>
        Result<int> GeneratePaddleNumbers(Collection<Customer> data, int startNumber);

        Result<bool> PaddleNumberIsExists(int paddleNumber);
        Result<bool> SelectIfExpress(int paddlenumber);
        Result<int> UpdateIfExpress(bool ifExpress, int paddleNumber);
        Result<bool> IsValid(Customer data);
        CollectionResult<ZipCode> SelectAllPostalCode();
        CollectionResult<Sponser> SelectAllSponserlevel();
        CollectionResult<City> SelectAllCity();
        CollectionResult<State> SelectAllState();
        CollectionResult<CustomerCompany> CompanySelectAll();
        Result<int> GetTotalRecords();
        Result<int> GetIfExpressTotalRecords();
        Result<int> GetPaddleMax();
        PagedCollectionResult<Customer> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria);
        CollectionResult<Customer> SelectAllCustomer();
        /// <summary>
        /// Unlike PaddleNumberIsExists, this check also takes a customer id.
        /// </summary>
        Result<bool> UpdatePaddleNumberIsExists(int paddlenumber, int customerId);
        CollectionResult<Customer> SelectAllCustomerNew();
    }
}
