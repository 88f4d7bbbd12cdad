namespace LantaLor.BusinessObjects.Abstracts
{
    /// <summary>
    /// Base of the entities: the key of the row.
    /// </summary>
    public abstract class BaseObject<TKey>
    {
        public virtual TKey Id { get; set; }
    }
}
