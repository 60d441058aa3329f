/*
 * Attribute that takes a string argument, which its constructor ignores and does not store.
 */
using System;

class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string placeholder)
    {
    }
}
