using System.Collections.ObjectModel;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// One page of rows with the paging figures it was read with. Data is created here, because
    /// the paged queries only clear and fill it.
    /// </summary>
    public class PagedCollectionResult<T> : CollectionResult<T>
    {
        public PagedCollectionResult()
        {
            Data = new Collection<T>();
        }

        public virtual int PageNumber { get; set; }
        public virtual int PageSize { get; set; }
        public virtual int TotalRows { get; set; }
    }
}
