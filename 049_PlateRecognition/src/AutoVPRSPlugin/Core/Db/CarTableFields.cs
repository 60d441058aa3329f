namespace AutoVPRSPlugin.Core.Db
{
    /// <summary>
    /// Archive query columns of the plate events: a car is known in the archive by its plate
    /// number without spaces (the plate text column).
    /// </summary>
    public enum CarTableFields
    {
        IdField = 1,
    }
}
