/*
 * Export contract: CreateTable and Export act on a named table in a given Repository, one object
 * per Export call. ExportAll and ExportAllNew take a whole collection, a destination path and an
 * isTemplate flag.
 */
using System.Collections.ObjectModel;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface IExportDataAccess<TObject>
	{
		Result<int> CreateTable(Repository repository, string tableName);

		Result<int> ExportAll(Collection<TObject> data, string toPath, bool isTemplate);

		Result<int> ExportAllNew(Collection<TObject> data, string toPath, bool isTemplate);

		Result<int> Export(Repository repository, string tableName, TObject data);
	}
}
