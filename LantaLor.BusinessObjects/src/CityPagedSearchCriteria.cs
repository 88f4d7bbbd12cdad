/*
 * Paged search criteria for cities, adding nothing to BasePagedSearchCriteria.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class CityPagedSearchCriteria : BasePagedSearchCriteria
	{
	}
}
