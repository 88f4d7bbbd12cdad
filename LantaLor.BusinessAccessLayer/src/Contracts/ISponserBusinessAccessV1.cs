using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// String-keyed sponsor access (CRUD only).
    /// </summary>
    public interface ISponserBusinessAccessV1 : IBusinessAccessV1<Sponser, string>
    {
    }
}
