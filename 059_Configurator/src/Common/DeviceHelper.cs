using System;

namespace Configurator.Common
{
    /// <summary>The device models the program knows by protocol rather than by brand.</summary>
    internal static class DeviceHelper
    {
        public static readonly Guid OnvifDeviceGuid = new Guid("81b9119e-7952-4fe9-bded-512419361a89");

        public static readonly Guid RtpDeviceGuid = new Guid("4b5a3463-b029-4e0b-aa57-56a7ac7b0388");

        public static readonly Guid HttpDeviceGuid = new Guid("f2b89646-0fa7-42a7-b05b-da8b274c136a");

        public static readonly Guid PsiaDeviceGuid = new Guid("b12bf20f-bb12-40b6-ba62-46206a7f6e8c");

        public static readonly Guid PerseeDeviceGuid = new Guid("847c95e7-313a-4fb4-916d-1bf97105ad8c");
    }
}
