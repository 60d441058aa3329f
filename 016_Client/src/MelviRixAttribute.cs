/*
 * Attribute taking one string argument, which its constructor discards without storing.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string value)
    {
    }
}
