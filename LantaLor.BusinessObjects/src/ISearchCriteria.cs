namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Filter passed to an unpaged list query.
    /// </summary>
    public interface ISearchCriteria
    {
    }
}
