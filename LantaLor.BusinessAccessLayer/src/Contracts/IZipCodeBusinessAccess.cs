using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Zip code access: CRUD plus the item and attendee duplicate-name checks.
    /// </summary>
    public interface IZipCodeBusinessAccess : IBusinessAccess<ZipCode, int>
    {
        Result<bool> IsTagExists(string tagname, int id);
        Result<bool> IsTagExistsV1(string tagname, int id);
    }
}
