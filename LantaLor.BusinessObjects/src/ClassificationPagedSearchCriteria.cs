/*
 * Paged search criteria for classifications, adding nothing to BasePagedSearchCriteria.
 */
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class ClassificationPagedSearchCriteria : BasePagedSearchCriteria
	{
	}
}
