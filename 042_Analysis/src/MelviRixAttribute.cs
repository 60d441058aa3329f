/*
 * Internal custom attribute applied with a single string argument.
 */
using System;

internal class MelviRixAttribute : System.Attribute
{
    public MelviRixAttribute(string value)
    {
    }
}
