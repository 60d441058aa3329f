/*
 * Shows a confirmation dialog about disabled platform features for a channel list or for one
 * channel on a server, and returns the choice as bool.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;

namespace Configurator.Common
{
    interface IPlatformDisabledFeaturesDialogPresenter
    {
        bool ShowFeaturesDisablingConfirmDialog(List<SecChannel> secChannels, Guid serverId);

        bool ShowFeaturesDisablingConfirmDialog(Guid channelId, Guid serverId);
    }
}
