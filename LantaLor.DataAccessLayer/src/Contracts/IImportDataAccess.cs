/*
 * Import contract: SelectAll reads objects from a path, and ImportAll takes a collection and
 * reports update and insert counts through its ref parameters.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessObjects;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IImportDataAccess<TObject>
	{
		CollectionResult<TObject> SelectAll(string fromPath);

		Result<int> ImportAll(Collection<TObject> data, ref int updatecount, ref int insertcount);
	}
}
