/*
 * Type contract adding existence checks with and without a Repository, and an insert that takes a
 * Repository.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface ITypeDataAccess : IDataAccess<LantaLor.BusinessObjects.Type, int>
	{
		Result<bool> Exists(LantaLor.BusinessObjects.Type data);

		Result<bool> Exists(Repository repository, LantaLor.BusinessObjects.Type data);

		Result<int> Insert(Repository repository, LantaLor.BusinessObjects.Type data);
	}
}
