using System;

namespace Gardalor.IpDevices.Registration
{
    /// <summary>An analyst built into a device model.</summary>
    public class CameraBuiltInAnalystDescription
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
