using System;

namespace PeopleCounting3D.Common.Commands
{
    /// <summary>
    /// Asks the analyst to stream the sensor's depth map of the given type (debugging).
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class EnableDepthMapCommand
    {
        public EnableDepthMapCommand(DepthMapType depthMapType)
        {
            DepthMapType = depthMapType;
        }

        public DepthMapType DepthMapType { get; }
    }
}
