/*
 * Attribute whose constructor accepts a feature name string and then discards it.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string feature)
    {
    }
}
