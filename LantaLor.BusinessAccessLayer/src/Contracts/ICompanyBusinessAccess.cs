using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Company access: CRUD plus the item and attendee duplicate-name checks.
    /// </summary>
    public interface ICompanyBusinessAccess : IBusinessAccess<Company, int>
    {
        Result<bool> IsTagExists(string tagname, int id);
        Result<bool> IsTagExistsV1(string tagname, int id);
    }
}
