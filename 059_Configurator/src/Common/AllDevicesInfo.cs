using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.IPDevice;
using Gardalor.IpDevices.Registration;

namespace Configurator.Common
{
    /// <summary>The brands and models of the program's device registry.</summary>
    internal class AllDevicesInfo : IAllDevicesInfo
    {
        public List<string> GetDevBrandNames()
        {
            return DevTypesManager.GetInstance().SupportedDevTypes.Keys.ToList();
        }

        public Dictionary<Guid, DevType_RegInfo> GetDevModelReferences()
        {
            return DevTypesManager.GetInstance().DevTypes;
        }

        public List<Guid> GetModelsList(string brandName)
        {
            return DevTypesManager.GetInstance().SupportedDevTypes.TryGetValue(brandName, out var models) ? models : new List<Guid>();
        }
    }
}
