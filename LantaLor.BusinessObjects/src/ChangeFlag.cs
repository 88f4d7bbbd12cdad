namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Kind of change logged in OFFLINE_CHANGES, cast to int: 0 add, 1 update, 2 delete. The data
    /// layer uses several names for the same three values.
    /// </summary>
    public enum ChangeFlag
    {
        Add = 0,
        Created = 0,
        Update = 1,
        Modify = 1,
        Modified = 1,
        Delete = 2,
        Deleted = 2
    }
}
