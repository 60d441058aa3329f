/*
 * Declares an attribute class whose constructor accepts a feature string.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string feature)
    {
    }
}
