using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// String-keyed classification access: CRUD plus a duplicate-name check.
    /// </summary>
    public interface IClassificationBusinessAccessV1 : IBusinessAccessV1<Classification, string>
    {
        Result<bool> IsTagExists(string tagname);
    }
}
