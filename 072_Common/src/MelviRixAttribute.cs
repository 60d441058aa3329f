/*
 * Marker attribute; the string passed to its constructor is not stored anywhere.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string o)
    {
    }
}
