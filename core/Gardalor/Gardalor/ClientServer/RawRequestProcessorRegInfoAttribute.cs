using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Marks a raw HTTP processor: the request host answers the URL path RequestName with a new
    /// RequestProcessorType, after the NeedAuth and NeedLicense checks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RawRequestProcessorRegInfoAttribute : Attribute
    {
        public string RequestName { get; set; }

        public Type RequestProcessorType { get; set; }

        public bool NeedAuth { get; set; }

        public bool NeedLicense { get; set; }
    }
}
