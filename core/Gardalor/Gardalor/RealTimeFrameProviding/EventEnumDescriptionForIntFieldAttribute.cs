using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Names the enum whose members describe the values of an integer event field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EventEnumDescriptionForIntFieldAttribute : Attribute
    {
        public EventEnumDescriptionForIntFieldAttribute(Type enumType)
        {
            EnumType = enumType;
        }

        public Type EnumType { get; }
    }
}
