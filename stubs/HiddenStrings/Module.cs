// Stands in for the obfuscator's runtime accessor of 031_part's encrypted string table (GalsaVel.cs).
// The table itself is not in the parts and is not decoded: every hidden string reads as absent
// (default of T, null for a string).

/// <summary>
/// The accessor of the hidden strings GalsaVel.cs names by number.
/// </summary>
public static class Module
{
    public static T t<T>(uint id)
    {
        return default(T);
    }

    public static T w<T>(uint id)
    {
        return default(T);
    }

    public static T y<T>(uint id)
    {
        return default(T);
    }
}
