/*
 * Business access for bids that adds import, export, totals and basket queries to the generic CRUD
 * base. Each member forwards its arguments to the bid repository and returns its result unchanged,
 * so all file handling, counting and grouping happen in the data layer. The constructor hands the
 * same repository to the base for CRUD and keeps a typed copy for the bid-specific calls.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class BidBusinessAccess : BusinessAccess<Bid, int>, IBidBusinessAccess, IBusinessAccess<Bid, int>, IImportBusinessAccess<Bid>, IExportBusinessAccess<Bid>
    {
        /// <summary>
        /// Same instance the base class holds, typed to reach the bid-only methods.
        /// </summary>
        private readonly IBidDataAccess _repository;

        public BidBusinessAccess(IBidDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        public CollectionResult<Bid> SelectAll(string fromPath)
        {
            return _repository.SelectAll(fromPath);
        }
        /// <summary>
        /// The counters are passed by reference, so after the call the caller sees whatever values
        /// the repository left in them.
        /// </summary>
        public Result<int> ImportAll(Collection<Bid> data, ref int updatecount, ref int insercount)
        {
            return _repository.ImportAll(data, ref updatecount, ref insercount);
        }

        public Result<int> ExportAll(Collection<Bid> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAll(data, toPath, isTemplate);
        }

        #region IBidBusinessAccess Members

        public virtual Result<int> GetTotalRecords()
        {
            return _repository.GetTotalRecords();
        }

        public virtual Result<decimal> GetTotalPrice()
        {
            return _repository.GetTotalPrice();
        }

        #endregion

        #region IBidBusinessAccess Members

        public virtual CollectionResult<Bid> SelectAllBid()
        {
            return _repository.SelectAllBid();
        }

        #endregion
        public CollectionResult<Bid> SelectAllBids()
        {
            return _repository.SelectAllBids();
        }
        public Result<int> ExportAllNew(Collection<Bid> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAllNew(data, toPath, isTemplate);
        }

        /// <summary>
        /// The group id goes to the repository unchecked, so any range handling for it is left to
        /// the data layer.
        /// </summary>
        public CollectionResult<Bid> SelectAllBidsBasket(int GroupID)
        {
            return _repository.SelectAllBidsBasket(GroupID);
        }
    }
}
