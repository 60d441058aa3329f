namespace System
{
    /// <summary>
    /// The older name of <see cref="GardalorSerializableAttribute"/>, kept for the types that still carry it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, Inherited = false)]
    public sealed class AlarusSerializableAttribute : Attribute
    {
    }
}
