/*
 * Sponser contract adding a tag-name check and a delete by name that returns nothing.
 */
using System;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer.Contracts
{
	public interface ISponserDataAccess : IDataAccess<Sponser, int>
	{
		Result<bool> IsTagExists(string tagname);
        void Delete(String CategoryName);
    }
}
