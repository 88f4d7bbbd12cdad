using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Type access (CRUD only).
    /// </summary>
    public interface ITypeBusinessAccess : IBusinessAccess<LantaLor.BusinessObjects.Type, int>
    {
    }
}
