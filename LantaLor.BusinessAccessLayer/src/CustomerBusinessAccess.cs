/*
 * Customer business logic built on the generic pass-through base. Most members forward straight to
 * an ICustomerDataAccess repository, which is handed to the base for CRUD and also kept here for
 * customer-specific calls. Two members add logic of their own: GeneratePaddleNumbers walks a
 * collection and writes consecutive numbers one update at a time, and IsValid checks the name
 * fields and reports problems through a Result instead of throwing. SelectBidder is public on the
 * class but absent from ICustomerBusinessAccess.
 */
using System;
using System.Collections.ObjectModel;
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class CustomerBusinessAccess : BusinessAccess<Customer, int>, ICustomerBusinessAccess
    {
        /// <summary>
        /// Same instance as the one given to the base constructor. It is kept with its specific
        /// type because the base field is private and typed as IDataAccess. The base Dispose clears
        /// only its own reference, so this one stays set.
        /// </summary>
        private readonly ICustomerDataAccess _repository;

        #region Constructor(s)

        public CustomerBusinessAccess(ICustomerDataAccess repository): base(repository)
        {
            _repository = repository;
        }

        #endregion

        #region Public Method(s)
        public virtual CollectionResult<Customer> SelectAllPaddleNumbers()
        {
            return _repository.SelectAllPaddleNumbers();
        }
        public virtual CollectionResult<ZipCode> SelectAllPostalCode()
        {
            return _repository.SelectAllPostalCode();
        }
        public virtual CollectionResult<Sponser> SelectAllSponserlevel()
        {
            return _repository.SelectAllSponserlevel();
        }
        public virtual CollectionResult<City> SelectAllCity()
        {
            return _repository.SelectAllCity();
        }
        public virtual CollectionResult<State> SelectAllState()
        {
            return _repository.SelectAllState();
        }
        public virtual CollectionResult<CustomerCompany> CompanySelectAll()
        {
            return _repository.CompanySelectAll();
        }
        public virtual Result<int> GetTotalRecords()
        {
            return _repository.GetTotalRecords();
        }
        public virtual CollectionResult<Customer> SelectAllCustomer()
        {
            return _repository.SelectAllCustomer();
        }
        public virtual Result<int> GetPaddleMax()
        {
            return _repository.GetPaddleMax();
        }
        public virtual Result<int> GetIfExpressTotalRecords()
        {
            return _repository.GetIfExpressTotalRecords();
        }
        public virtual PagedCollectionResult<Customer> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria)
        {
            return _repository.SelectAllNew(pagedSearchCriteria);
        }
        /// <summary>
        /// Starts from a successful zero result, so an empty collection returns success without
        /// touching the repository. Each customer gets the next number in turn: startNumber 100
        /// with three customers writes 100, 101 and 102. The first failed update stops the loop and
        /// its result is returned; updates already made are not undone here. On success, the caller
        /// receives the last update's result, not a count.
        /// </summary>
        public virtual Result<int> GeneratePaddleNumbers(Collection<Customer> data, int startNumber)
        {
            var result = new Result<int>
            {
                Data = 0, 
                IsSuccessful = true, 
                ReasonForFailure = string.Empty
            };

            foreach (var customer in data)
            {
                result = _repository.UpdatePaddleNumber(customer.Id, startNumber);

                if (!result.IsSuccessful)
                {
                    break;
                }
                startNumber++;
            }

            return result;
        }

        /// <summary>
        /// Overloads the base SelectAll with a file path to satisfy IImportBusinessAccess.
        /// </summary>
        public CollectionResult<Customer> SelectAll(string fromPath)
        {
            return _repository.SelectAll(fromPath);
        }

        /// <summary>
        /// The ref counters are handed straight to the repository, so whatever values it writes
        /// into them reach the caller.
        /// </summary>
        public Result<int> ImportAll(Collection<Customer> data, ref int updatecount, ref int insertcount)
        {
            return _repository.ImportAll(data, ref updatecount, ref insertcount);
        }

        public Result<int> ExportAll(Collection<Customer> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAll(data, toPath, isTemplate);
        }

        #endregion


        /// <summary>
        /// Not declared on ICustomerBusinessAccess, so callers holding the interface cannot reach
        /// it.
        /// </summary>
        public virtual Result<Customer> SelectBidder(int paddleNumber)
        {
            return _repository.SelectBidder(paddleNumber);
        }

        public virtual Result<bool> PaddleNumberIsExists(int paddlenumber)
        {
            return _repository.PaddleNumberIsExists(paddlenumber);
        }

        public virtual Result<bool> UpdatePaddleNumberIsExists(int paddlenumber, int customerId)
        {
            return _repository.UpdatePaddleNumberIsExists(paddlenumber, customerId);
        }

        public virtual Result<bool> SelectIfExpress(int paddlenumber)
        {
            return _repository.SelectIfExpress(paddlenumber);
        }

        public virtual Result<int> UpdateIfExpress(bool ifExpress, int paddleNumber)
        {
            return _repository.UpdateIfExpress(ifExpress, paddleNumber);
        }

        /// <summary>
        /// Every outcome returns a Result. The checks throw only to jump to the catch, which copies
        /// the message into ReasonForFailure and sets IsSuccessful and Data to false. The combined
        /// check must come first, or a record missing both names would report only FirstName. A
        /// null data also lands in the catch, through the NullReferenceException raised when
        /// FirstName is read. Empty strings count as missing, but whitespace-only names pass.
        /// </summary>
        public virtual Result<bool> IsValid(Customer data)
        {
            var result = new Result<bool>
                        {
                            IsSuccessful = true,
                            Data = true,
                            ReasonForFailure = string.Empty
                        };

            try
            {
                if (string.IsNullOrEmpty(data.FirstName) && string.IsNullOrEmpty(data.LastName))
                {
                    throw new Exception("Mandatory data (FirstName & LastName) is missing from your import records");
                }
                if (string.IsNullOrEmpty(data.FirstName))
                {
                    throw new Exception("Mandatory data (FirstName) is missing from your import records");
                }
                if (string.IsNullOrEmpty(data.LastName))
                {
                    throw new Exception("Mandatory data (LastName) is missing from your import records");
                }
            }
            catch (Exception e)
            {
                result.IsSuccessful = false;
                result.Data = false;
                result.ReasonForFailure = e.Message;
            }

            return result;
        }

        public virtual CollectionResult<Customer> SelectAllCustomerNew()
        {
            return _repository.SelectAllCustomerNew();
        }
    }
}
