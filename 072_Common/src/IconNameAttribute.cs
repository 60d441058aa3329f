/*
 * Attribute giving an icon name; it is allowed only on fields, such as enum members.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public sealed class IconNameAttribute : Attribute
{
    public string IconName { get; set; }
}
