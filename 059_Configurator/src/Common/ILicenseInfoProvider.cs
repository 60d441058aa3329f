/*
 * Reports how many channel licenses one server uses, by server id.
 */
using System;

namespace Configurator.Common
{
    interface ILicenseInfoProvider
    {
        int GetUsedChannelsLicense(Guid serverId);
    }
}
