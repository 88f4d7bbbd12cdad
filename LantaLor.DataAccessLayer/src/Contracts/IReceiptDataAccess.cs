/*
 * Declares the receipt contract: integer-keyed operations plus Repository-taking insert and
 * update, existence checks, and a tag-name check.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IReceiptDataAccess : IDataAccess<Receipt, int>
	{
		Result<int> Insert(Repository repository, Receipt data);

		Result<int> Update(Repository repository, Receipt data);

		Result<bool> Exists(Receipt data);

		Result<bool> Exists(Repository repository, Receipt data);

		/// <summary>
		/// Takes an id together with the tag name, unlike the single-argument form in
		/// ISponserDataAccess.
		/// </summary>
		Result<bool> IsTagExists(string tagname, int id);
	}
}
