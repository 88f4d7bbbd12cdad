using LantaLor.BusinessObjects;

namespace LantaLor.DataAccessLayer.Contracts
{
	/// <summary>
	/// Contract for sponsor levels keyed by their name, used for lookup and rename.
	/// </summary>
	public interface ISponserDataAccessV1 : IDataAccessV1<Sponser, string>
	{
	}
}
