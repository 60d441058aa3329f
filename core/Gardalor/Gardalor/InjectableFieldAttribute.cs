using System;

namespace Gardalor
{
    /// <summary>
    /// Marks a field that the program fills with one of its services after it created the object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class InjectableFieldAttribute : Attribute
    {
    }
}
