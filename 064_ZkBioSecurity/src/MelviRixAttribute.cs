/*
 * An attribute whose constructor accepts a string but keeps no state.
 */
using System;

class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string str)
    {
    }
}
