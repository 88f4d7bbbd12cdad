/*
 * State contract adding two tag-name checks, IsTagExists and IsTagExistsV1, with identical
 * parameters.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IStateDataAccess : IDataAccess<State, int>
	{
		Result<bool> IsTagExists(string tagname, int id);

		Result<bool> IsTagExistsV1(string tagname, int id);
	}
}
