/*
 * Declares an attribute whose constructor takes one feature string.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string feature)
    {
    }
}
