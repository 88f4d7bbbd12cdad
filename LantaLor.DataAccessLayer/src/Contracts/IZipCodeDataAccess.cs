/*
 * ZipCode contract adding a tag-name check that also takes an id.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IZipCodeDataAccess : IDataAccess<ZipCode, int>
	{
		Result<bool> IsTagExists(string tagname, int id);
	}
}
