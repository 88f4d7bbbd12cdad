/*
 * Paged search criteria for companies, adding nothing to BasePagedSearchCriteria.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class CompanyPagedSearchCriteria : BasePagedSearchCriteria
	{
	}
}
