/*
 * Paged search criteria for bids, adding nothing to BasePagedSearchCriteria.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class BidPagedSearchCriteria : BasePagedSearchCriteria
	{
	}
}
