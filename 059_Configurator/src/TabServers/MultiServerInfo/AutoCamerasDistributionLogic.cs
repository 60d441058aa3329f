/*
 * Replaces the current channel-to-server bindings with an automatic distribution, and keeps a copy
 * of the prior bindings so they can be put back. A run first snapshots the bindings. It then
 * detaches every channel from its general, reserving, video analytics and replication servers.
 * Finally it lets LicChannelsToServersAutoBinder check and bind the channels, collecting the
 * errors that the binder raises through ErrorDetected. Restoring assigns the snapshot taken at the
 * start of the latest run, or at construction if no run has happened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabApplying;
using Configurator.TabCamerasForSecObject.CommonConfigLogic;

namespace Configurator.TabServers.MultiServerInfo
{
  class AutoCamerasDistributionLogic
  {
    private readonly CommonConfig _commonConfig;
    private readonly IChannelServerProvider _channelServerProvider;

    private readonly LicChannelsToServersAutoBinder _autoBinder;
    /// <summary>
    /// Filled only by OnErrorDetected while the auto binder works, and cleared at the start of each
    /// run.
    /// </summary>
    private readonly List<string> _bindingErrors;

    private Dictionary<System.Guid, ChannelBindings> _initialBindings;


    public AutoCamerasDistributionLogic(CommonConfig commonConfig, IChannelServerProvider channelServerProvider)
    {
      _bindingErrors = new List<string>();

      _commonConfig = commonConfig;
      _channelServerProvider = channelServerProvider;
      // The snapshot holds copies of the bindings, so detaching the channels (which changes the
      // config's bindings in place) leaves it as it was.
      _initialBindings = CopyBindings();
      _autoBinder = new LicChannelsToServersAutoBinder(commonConfig);
      _autoBinder.ErrorDetected += OnErrorDetected;     
    }

    public bool TryAutoDistributeCamerasBetweenServers(out List<string> bindingErrors)
    {
      // The snapshot is retaken here, so a later restore returns to the bindings in force just
      // before this run rather than those at construction.
      _initialBindings = CopyBindings();
      _bindingErrors.Clear();

      // Bindings are cleared even when the check below reports errors. A failed run therefore
      // leaves channels detached until RestoreCamerasBindings is called.
      ClearBindings();

      _autoBinder.CheckUnbindedChannels();
      // Automatic binding runs only if the unbound-channel check raised no error. For example, one
      // error from the check skips binding and makes the method return false.
      if (!_bindingErrors.Any())
      {
        _autoBinder.BindChannelsToServersAutomatic();
      }
      
      // A separate list is handed out, so clearing _bindingErrors on the next run leaves the
      // caller's list intact.
      bindingErrors = new List<string>(_bindingErrors);

      return !bindingErrors.Any();
    }

    public async Task DistributeCamerasBetweenReservedServersAsync()
    {
      await _autoBinder.BindChannelsToReservingServersAutomaticallyAsync();
    }

    public void RestoreCamerasBindings()
    {      
      _commonConfig.ChannelsBindings = _initialBindings;
    }

    #region private methods

    private void ClearBindings()
    {
      var multiChannelToServersBinding = new MultiChannelToServersBinding(
        _commonConfig,
        _commonConfig.ChannelsConfig.SecChannels.ToList(),
        _channelServerProvider);

      foreach (var channelsBinding in _commonConfig.ChannelsBindings)
      {
        var channelId = channelsBinding.Key;

        // Each of the four roles is detached only when a server is set for it, since Guid.Empty
        // means no server in that role. The helper's matching server id is set before each detach
        // call.
        var serverId = _commonConfig.ChannelsBindings[channelId].ServerId;
        if (serverId != System.Guid.Empty)
        {
          multiChannelToServersBinding.GeneralServerId = serverId;
          multiChannelToServersBinding.DetachChannelFromGeneralServer(channelId);
        }

        serverId = _commonConfig.ChannelsBindings[channelId].ReservedServerId;
        if (serverId != System.Guid.Empty)
        {
          multiChannelToServersBinding.ReservingServerId = serverId;
          multiChannelToServersBinding.DetachChannelFromReservingServer(channelId);
        }

        serverId = _commonConfig.ChannelsBindings[channelId].VideoAnalyticsServerId;
        if (serverId != System.Guid.Empty)
        {
          multiChannelToServersBinding.VideoAnalyticsServerId = serverId;
          multiChannelToServersBinding.DetachChannelFromVideoAnalyticsServer(channelId);
        }

        serverId = _commonConfig.ChannelsBindings[channelId].ReplicationServerId;
        if (serverId != System.Guid.Empty)
        {
          multiChannelToServersBinding.ReplicationServerId = serverId;
          multiChannelToServersBinding.DetachChannelFromReplicationServer(channelId);
        }
      }         
    }

    private Dictionary<System.Guid, ChannelBindings> CopyBindings()
    {
      return _commonConfig.ChannelsBindings.ToDictionary(pair => pair.Key, pair => pair.Value.GetCopiedChannelBindings());
    }

    private void OnErrorDetected(string errorString)
    {
      _bindingErrors.Add(errorString);
    }

    #endregion      
  }
}
