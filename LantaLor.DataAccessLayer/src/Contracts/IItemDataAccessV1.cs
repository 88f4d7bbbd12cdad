using LantaLor.BusinessObjects;

namespace LantaLor.DataAccessLayer.Contracts
{
	/// <summary>
	/// Contract for catalogue items keyed by a string, in the older form whose update and delete
	/// return a string result.
	/// </summary>
	public interface IItemDataAccessV1 : IDataAccessV1<Item, string>
	{
	}
}
