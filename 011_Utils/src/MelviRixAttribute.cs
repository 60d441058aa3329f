/*
 * Declares MelviRixAttribute, an attribute whose constructor takes one string but stores nothing.
 */
using System;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string value) { }
}
