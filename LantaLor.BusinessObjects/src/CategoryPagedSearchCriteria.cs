/*
 * Paged search criteria for categories, adding nothing to BasePagedSearchCriteria.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class CategoryPagedSearchCriteria : BasePagedSearchCriteria
	{
	}
}
