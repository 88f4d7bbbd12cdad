/*
 * Empty state criteria type that inherits all paging from its base.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    public class StatePagedSearchCriteria : BasePagedSearchCriteria
    {
    }
}
