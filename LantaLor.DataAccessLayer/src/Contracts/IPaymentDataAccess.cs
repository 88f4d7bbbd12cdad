/*
 * Declares the payment contract: integer-keyed operations, a decimal total price, existence
 * checks, and import and export by path. Insert, Update and Exists each come with and without a
 * Repository.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using System.Collections.ObjectModel;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IPaymentDataAccess : IDataAccess<Payment, int>
	{
		Result<int> Insert(Repository repository, Payment data);

		Result<int> Update(Repository repository, Payment data);

		Result<decimal> GetTotalPrice();

		Result<bool> Exists(Payment data);

		Result<bool> Exists(Repository repository, Payment data);

		CollectionResult<Payment> SelectAll(string fromPath);

		Result<int> ImportAll(Collection<Payment> data, ref int updatecount, ref int insercount);

		Result<int> ExportAll(Collection<Payment> data, string toPath, bool isTemplate);

		/// <summary>
		/// Overload without the ref counters, so the caller gets only the single int result.
		/// </summary>
		Result<int> ImportAll(Collection<Payment> collection);

		CollectionResult<Payment> SelectAllPayments();
	}
}
