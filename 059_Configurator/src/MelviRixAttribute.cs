/*
 * Attribute taking a feature string that its constructor does not store.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string feature)
    {
    }
}
