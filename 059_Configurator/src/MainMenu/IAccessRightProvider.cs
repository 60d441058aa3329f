/*
 * Declares yes-or-no checks of whether the current user may modify one channel's settings or each
 * of its four server bindings.
 */
using System;

namespace Configurator.MainMenu
{
    internal interface IAccessRightProvider
    {
        bool CanCurrentUserModifyChannelSettings(Guid channelId);
        bool CanCurrentUserModifyGeneralServer(Guid channelId);
        bool CanCurrentUserModifyReservedServer(Guid channelId);
        bool CanCurrentUserModifyVideoAnalyticsServer(Guid channelId);
        bool CanCurrentUserModifyReplicationServer(Guid channelId);
    }
}
