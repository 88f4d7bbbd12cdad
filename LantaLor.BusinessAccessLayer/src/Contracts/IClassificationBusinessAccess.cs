using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Classification access: CRUD plus a duplicate-name check.
    /// </summary>
    public interface IClassificationBusinessAccess : IBusinessAccess<Classification, int>
    {
        Result<bool> IsTagExists(string tagname);
    }
}
