using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Category access: CRUD plus a duplicate-name check.
    /// </summary>
    public interface ICategoryBusinessAccess : IBusinessAccess<Category, int>
    {
        Result<bool> IsTagExists(string tagname);
    }
}
