using System;

/// <summary>
/// Marks a class, struct or enum whose fields the product's serializer writes; it must also carry
/// [Serializable]. Declared in the global namespace, so it is seen without a using directive.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, Inherited = false)]
public sealed class GardalorSerializableAttribute : Attribute
{
}
