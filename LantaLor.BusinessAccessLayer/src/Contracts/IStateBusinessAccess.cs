using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// State access: CRUD plus the item and attendee duplicate-name checks.
    /// </summary>
    public interface IStateBusinessAccess : IBusinessAccess<State, int>
    {
        Result<bool> IsTagExists(string tagname, int id);
        Result<bool> IsTagExistsV1(string tagname, int id);
    }
}
