using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    /// <summary>
    /// Receipt access: CRUD plus a duplicate-name check.
    /// </summary>
    public interface IReceiptBusinessAccess : IBusinessAccess<Receipt, int>
    {
        Result<bool> IsTagExists(string tagname, int id);
    }
}
