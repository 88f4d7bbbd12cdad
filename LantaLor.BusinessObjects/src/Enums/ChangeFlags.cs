namespace LantaLor.BusinessObjects.Enums
{
    /// <summary>
    /// Change flag of OFFLINE_CHANGES rows, cast to int (2 = deleted).
    /// </summary>
    public enum ChangeFlags
    {
        Deleted = 2
    }
}
