namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Outcome of one call: the returned value, whether the call succeeded and, when it did not,
    /// the reason shown to the user.
    /// </summary>
    public class Result<T>
    {
        public virtual T Data { get; set; }
        public virtual bool IsSuccessful { get; set; }
        public virtual string ReasonForFailure { get; set; }
    }
}
