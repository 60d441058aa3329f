/*
 * Attribute whose constructor takes a reason string and discards it.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string reason)
    {
    }
}
