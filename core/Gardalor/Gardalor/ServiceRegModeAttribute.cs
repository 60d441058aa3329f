using System;

namespace Gardalor
{
    /// <summary>
    /// How the application host creates a service: one instance for all (Singleton) or a new one for
    /// each use (Transient).
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
    public sealed class ServiceRegModeAttribute : Attribute
    {
        public ServiceRegModeAttribute(Mode mode)
        {
            RegMode = mode;
        }

        public Mode RegMode { get; }

        public enum Mode
        {
            Singleton,
            Transient,
        }
    }
}
