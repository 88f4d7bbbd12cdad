/*
 * Empty payment criteria type that inherits everything from its base class.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    public class PaymentSearchCriteria : BaseSearchCriteria
    {
    }
}
