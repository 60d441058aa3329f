using System;

/// <summary>
/// Метод с таким атрибутом не обфусцируется
/// </summary>
internal class MelviRixAttribute : Attribute
{
    /// <summary>
    /// The argument is not stored.
    /// </summary>
    public MelviRixAttribute(string s)
    {

    }
}
