using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// String-keyed category access: CRUD plus a duplicate-name check.
    /// </summary>
    public interface ICategoryBusinessAccessV1 : IBusinessAccessV1<Category, string>
    {
        Result<bool> IsTagExists(string tagname);
    }
}
