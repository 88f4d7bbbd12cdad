using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// String-keyed item access (CRUD only).
    /// </summary>
    public interface IItemBusinessAccessV1 : IBusinessAccessV1<Item, string>
    {
    }
}
