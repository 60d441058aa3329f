/*
 * Read access to the device catalog: brand names, model registration info keyed by Guid, and the
 * model Guids of one brand.
 */
using System;
using System.Collections.Generic;
using Gardalor.IpDevices.Registration;

namespace Configurator.Common
{
    interface IAllDevicesInfo
    {
        List<string> GetDevBrandNames();

        Dictionary<Guid, DevType_RegInfo> GetDevModelReferences();

        List<Guid> GetModelsList(string brandName);
    }
}
