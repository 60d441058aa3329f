/// <summary>
/// Holds a boolean flag and a count. IsSameAs compares both fields with another instance and
/// returns true only when both match.
/// </summary>
internal class FlagCountPair
{

    private bool _flag;
    public bool Flag { get { return _flag; } set { _flag = value; } }

    private int _count;
    public int Count { get { return _count; } set { _count = value; } }

    /// <summary>
    /// Возвращает true, если обьект равен другому
    /// </summary>
    public bool IsSameAs(FlagCountPair licenseInfo)
    {
        return this.Flag == licenseInfo.Flag &&
            this.Count == licenseInfo.Count;
    }
}
