namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Filter passed to a paged list query. A PageSize of -1 asks for all rows; the data layer
    /// writes the resolved size back. PageVal picks the list: 1 for the item lookup table, 2 for
    /// the attendee lookup table.
    /// </summary>
    public interface IPagedSearchCriteria
    {
        int PageNumber { get; }
        int PageSize { get; set; }
        int PageVal { get; }
    }
}
