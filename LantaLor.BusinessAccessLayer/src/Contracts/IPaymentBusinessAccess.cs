/*
 * Payment contract with int-keyed CRUD plus a decimal price total.
 */
using LantaLor.BusinessObjects;

namespace LantaLor.BusinessAccessLayer.Contracts
{
    public interface IPaymentBusinessAccess : IBusinessAccess<Payment, int>
    {
        Result<decimal> GetTotalPrice();
    }
}
