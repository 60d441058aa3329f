using Gardalor.Config;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// The platform layer's answers about the machine. A general-purpose machine leaves no feature
    /// out.
    /// </summary>
    public class PlatformServicesProxy
    {
        public PlatformInformation PlatformInformation { get; } = new PlatformInformation();
    }
}
