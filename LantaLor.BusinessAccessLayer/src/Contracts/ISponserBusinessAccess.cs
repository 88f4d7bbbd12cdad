using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Sponsor access: CRUD plus a duplicate-name check.
    /// </summary>
    public interface ISponserBusinessAccess : IBusinessAccess<Sponser, int>
    {
        Result<bool> IsTagExists(string tagname);
    }
}
