using System;

namespace Gardalor.Core
{
    /// <summary>The plug-in host as the program's own modules (the builders) see it.</summary>
    public interface IInternalPluginHost : IPluginHost
    {
        /// <summary>The program creates the realization type where it asks for the interface.</summary>
        void RegisterInterfaceRealization(Type interfaceType, Type realizationType);
    }
}
