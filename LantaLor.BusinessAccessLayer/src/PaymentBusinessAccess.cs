/*
 * Passes payment operations to the payment repository unchanged and returns its results as they
 * come. The repository given to the constructor also goes to the base class, so the inherited
 * generic operations share it with the methods here. Two ImportAll overloads reach different
 * repository imports. One fills update and insert counts through ref arguments, and the other
 * takes only the collection.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;
using System.Collections.ObjectModel;
namespace LantaLor.BusinessAccessLayer
{
    /// <summary>
    /// Payment service; imports, exports and totals pass straight through.
    /// </summary>
    public class PaymentBusinessAccess : BusinessAccess<Payment, int>, IPaymentBusinessAccess, IBusinessAccess<Payment, int>
    {
        private readonly IPaymentDataAccess _repository;

        public PaymentBusinessAccess(IPaymentDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region IPaymentBusinessAccess Members

        public virtual Result<decimal> GetTotalPrice()
        {
            return _repository.GetTotalPrice();
        }

        /// <summary>
        /// fromPath is passed on unchanged; reading the source and building the Payment list is the
        /// repository's work.
        /// </summary>
        public CollectionResult<Payment> SelectAll(string fromPath)
        {
            return _repository.SelectAll(fromPath);
        }
        /// <summary>
        /// The ref counts are set by the repository.
        /// </summary>
        public Result<int> ImportAll(Collection<Payment> data, ref int updatecount, ref int insercount)
        {
            return _repository.ImportAll(data, ref updatecount, ref insercount);
        }
        public Result<int> ExportAll(Collection<Payment> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAll(data, toPath, isTemplate);
        }

        /// <summary>
        /// Overload without counts; it goes to a different repository import method.
        /// </summary>
        public Result<int> ImportAll(Collection<Payment> collection)
        {
            return _repository.ImportAll(collection);
        }

        public CollectionResult<Payment> SelectAllPayments()
        {
            return _repository.SelectAllPayments();
        }
        #endregion
    }
}
