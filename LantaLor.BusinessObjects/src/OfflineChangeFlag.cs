namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// The same change flags as int constants, for callers that assign them without a cast.
    /// </summary>
    public static class OfflineChangeFlag
    {
        public const int Update = 1;
        public const int Delete = 2;
    }
}
