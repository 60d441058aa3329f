/*
 * Declares an attribute whose constructor takes one string and stores nothing.
 */
using System;

#pragma warning disable 169

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string e) { }
}
#pragma warning restore 169
