/*
 * Wraps the other-bid repository: each query, total, import and export method hands its arguments
 * to the repository and returns its result unchanged. The same repository object goes to the base
 * class and is kept in _repository, so the inherited generic operations and the queries here work
 * against one store. IsValid is the only method with logic of its own. It turns the first missing
 * mandatory field of a row into a failed Result by throwing and catching inside the method, so
 * callers get a message and not an exception.
 */
using System;
using System.Collections.ObjectModel;
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    /// <summary>
    /// Service for bids outside the catalogue; it adds validation of import rows.
    /// </summary>
    public class OtherBidBusinessAccess : BusinessAccess<OtherBid, int>, IOtherBidBusinessAccess, IBusinessAccess<OtherBid, int>
    {
        /// <summary>
        /// Typed as IOtherBidDataAccess so the bid-specific queries can be called; the base class
        /// holds the same object under its generic contract.
        /// </summary>
        private readonly IOtherBidDataAccess _repository;

        public OtherBidBusinessAccess(IOtherBidDataAccess repository)
            : base(repository)
        {
            _repository = repository;
        }

        #region IOtherBidBusinessAccess Members

        public virtual Result<int> GetTotalRecords()
        {
            return _repository.GetTotalRecords();
        }

        public virtual Result<decimal> GetTotalPrice()
        {
            return _repository.GetTotalPrice();
        }

        #endregion


        #region IOtherBidBusinessAccess Members

        public virtual CollectionResult<OtherBid> NoncatalogueSelectAll()
        {
            return _repository.NoncatalogueSelectAll();
        }

        #endregion

        #region IOtherBidBusinessAccess Members


        public virtual CollectionResult<OtherBid> SelectAllOtherBid()
        {
            return _repository.SelectAllOtherBid();
        }

        #endregion

        #region IOtherBidBusinessAccess Members


        public virtual CollectionResult<OtherBid> NoncatalogueTopSelect()
        {
            return _repository.NoncatalogueTopSelect();
        }

        #endregion

        #region IOtherBidBusinessAccess Members

        /// <summary>
        /// fromPath is handed on unchanged; reading the source and building the OtherBid list
        /// happens in the repository.
        /// </summary>
        public CollectionResult<OtherBid> SelectAll(string fromPath)
        {
            return _repository.SelectAll(fromPath);
        }
        /// <summary>
        /// The ref counts are set by the repository.
        /// </summary>
        public Result<int> ImportAll(Collection<OtherBid> data, ref int updatecount, ref int insercount)
        {
            return _repository.ImportAll(data, ref updatecount, ref insercount);
        }

        #endregion

        #region IOtherBidBusinessAccess Members

        /// <summary>
        /// ExportAll and ExportAllNew1 take the same arguments and differ only in which repository
        /// export they call; isTemplate is passed on without being read here.
        /// </summary>
        public Result<int> ExportAll(Collection<OtherBid> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAll(data, toPath, isTemplate);
        }

        #endregion
        public Result<int> ExportAllNew1(Collection<OtherBid> data, string toPath, bool isTemplate)
        {
            return _repository.ExportAllNew1(data, toPath, isTemplate);
        }

        #region IOtherBidBusinessAccess Members

        public CollectionResult<OtherBid> SelectAllOtherBids()
        {
            return _repository.SelectAllOtherBids();
        }

        #endregion

        #region IOtherBidBusinessAccess Members

        public Result<decimal> GetTaxAmount()
        {
            return _repository.GetTaxAmount();
        }
        #endregion

        /// <summary>
        /// Checks one import row and returns the first missing field found, in this order:
        /// PaddleNumber, then Amount, then ItemName. Zero counts as missing for both numbers, so a
        /// zero amount is rejected and a negative one is not. A failure sets both IsSuccessful and
        /// Data to false.
        /// </summary>
        public virtual Result<bool> IsValid(OtherBid data)
        {
            // Starts as success, so a row with all three fields set returns Data true with an
            // empty ReasonForFailure.
            Result<bool> result = new Result<bool> { IsSuccessful = true, Data = true, ReasonForFailure = string.Empty };

            try
            {
                if (data.PaddleNumber == 0)
                {
                    throw new Exception("Mandatory data (PaddleNumber) is missing from your import records");
                }
                if (data.Amount == (decimal)0.00)
                {
                    throw new Exception("Mandatory data (Amount) is missing from your import records");
                }
                if (string.IsNullOrEmpty(data.ItemName))
                {
                    throw new Exception("Mandatory data (ItemName) is missing from your import records");
                }
            }
            catch (Exception exc)
            {
                // Any exception raised inside the try lands here, not only the three thrown above.
                // For example, a null data argument raises NullReferenceException at the
                // PaddleNumber check, and that message becomes ReasonForFailure.
                result.IsSuccessful = false;
                result.Data = false;
                result.ReasonForFailure = exc.Message;
            }

            return result;
        }
    }
}
