namespace LantaLor.BusinessObjects.Abstracts
{
    /// <summary>
    /// Base of the unpaged search filters.
    /// </summary>
    public abstract class BaseSearchCriteria : ISearchCriteria
    {
    }
}
