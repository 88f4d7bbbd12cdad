namespace LantaLor.BusinessObjects.Abstracts
{
    /// <summary>
    /// Base of the paged search filters.
    /// </summary>
    public abstract class BasePagedSearchCriteria : IPagedSearchCriteria
    {
        public virtual int PageNumber { get; set; }
        public virtual int PageSize { get; set; }
        public virtual int PageVal { get; set; }
    }
}
