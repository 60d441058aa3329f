/*
 * Attribute taking a feature string that its constructor discards.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string feature) { }
}
