namespace Recar2
{
    /// <summary>Whether recognition stops at the first good zone or goes through all of them.</summary>
    public enum ZoneSearchMethod
    {
        FirstGood,
        ProcessAll
    }
}
