/*
 * Read-only view of one server: identity, role flags, platform information, and its maximum
 * channel and registrator channel counts.
 */
using System;
using Gardalor.Config;

namespace Configurator.Common
{
    public interface ISecServerProvider
    {
        Guid Id { get; }

        string Name { get; }

        bool IsReplication { get; }

        bool IsVideoAnalyticsServer { get; }

        PlatformInformation PlatformInformation { get; }

        int GetMaxChannelsCount();

        int GetMaxRegistratorChannelsCount();
    }
}
