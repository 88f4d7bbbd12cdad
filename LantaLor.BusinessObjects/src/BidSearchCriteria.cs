/*
 * Search criteria for bids, adding nothing to BaseSearchCriteria.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class BidSearchCriteria : BaseSearchCriteria
	{
	}
}
