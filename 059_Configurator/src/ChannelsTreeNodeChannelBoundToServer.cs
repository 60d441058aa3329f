/*
 * Channel tree node that keeps the ids of the regular, reserved and replication servers a channel
 * is bound to and turns them into display text through a CommonConfig. InitializeServers must run
 * before any binding-state getter, because those getters read the stored config. BindToServer and
 * UnbindFromServer change one id and then clear AditionalContent, so the next read builds fresh
 * ChannelBoundToServerNodeContent with current names.
 */
using System;
using System.Linq;
using System.Windows;
using Gardalor;
using Gardalor.Config;
using GUISDK;
using GUISDK.Trees;
using Localization;

namespace Configurator
{
  public class ChannelsTreeNodeChannelBoundToServer : ChannelsTreeNodeChannel, IBoundToServer
  {
    private CommonConfig _commonConfig;
    private Guid _serverId;
    private Guid _reservServerId;
    private Guid _replServerId;

    public override UIElement AditionalContent
    {
      get
      {
        // Built lazily on first read, and not at all once disposal has started.
        if (_aditionalContent == null && !_disposeStarted)
        {
          _aditionalContent = new ChannelBoundToServerNodeContent(Description, this);
        }
        return _aditionalContent;
      }
      set
      {
        if (_aditionalContent == value)
          return;

        // Only null or a ChannelBoundToServerNodeContent is accepted here; any other element type
        // fails the cast.
        _aditionalContent = (ChannelBoundToServerNodeContent)value;

        OnPropertyChanged("AditionalContent");
      }
    }

    public Guid ServerId
    {
      get
      {
        return _serverId;
      }
      set
      {
        if (_serverId == value)
          return;

        _serverId = value;

        // The server name depends on the id, so a change notice for it is raised as well.
        OnPropertyChanged("ServerId");
        OnPropertyChanged("ServerName");
      }
    }
    public Guid ReservedServerId
    {
      get
      {
        return _reservServerId;
      }
      set
      {
        if (_reservServerId == value)
          return;

        _reservServerId = value;

        OnPropertyChanged("ReservedServerId");
        OnPropertyChanged("ReservedServerName");
      }
    }
    public Guid ReplicationServerId
    {
      get
      {
        return _replServerId;
      }
      set
      {
        if (_replServerId == value)
          return;

        _replServerId = value;

        OnPropertyChanged("ReplicationServerId");
        OnPropertyChanged("ReplicationServerName");
      }
    }

    public string RegularServerBindingState
    {
      get
      {
        // An id that is set but matches no server in the config yields the localized "bound to
        // server" text instead of a name; an empty id goes straight to the name lookup.
        if (ServerId != Guid.Empty && _commonConfig.Servers.All(x => x.Id != ServerId))
        {
          return Strings.Configurator.ServersConfigEditor.ChannelIsBindToServer;
        }
        return GetServerName(ServerId);
      }
    }
    public string ReservedServerBindingState
    {
      get
      {
        if (ReservedServerId != Guid.Empty && _commonConfig.Servers.All(x => x.Id != ReservedServerId))
        {
          return Strings.Configurator.ServersConfigEditor.ChannelIsBindToServer;
        }
        return GetServerName(ReservedServerId);
      }
    }
    public string ReplicationServerBindingState
    {
      get
      {
        if (ReplicationServerId != Guid.Empty && _commonConfig.Servers.All(x => x.Id != ReplicationServerId))
        {
          return Strings.Configurator.ServersConfigEditor.ChannelIsBindToServer;
        }
        return GetServerName(ReplicationServerId);
      }
    }

    public ChannelsTreeNodeChannelBoundToServer(IChannelDescription descr, TreeNodeCollection nodeCollection) : base(descr, nodeCollection)
    {
    }

    public void InitializeServers(CommonConfig commonConfig)
    {
      _commonConfig = commonConfig;

      // Reads the stored binding for this channel by its description id.
      var binding = commonConfig.ChannelsBindings[Description.Id];

      // Assigning through the properties raises the same change notices as later rebinding.
      ServerId = binding.ServerId;
      ReservedServerId = binding.ReservedServerId;
      ReplicationServerId = binding.ReplicationServerId;
    }
    public void BindToServer(Guid serverId, BindingToServerType bindingType)
    {
      // A binding type not listed leaves all ids unchanged, but the content is still reset below.
      switch (bindingType)
      {
        case BindingToServerType.ToRegular:
          ServerId = serverId;
          break;
        case BindingToServerType.ToReservedServer:
          ReservedServerId = serverId;
          break;
        case BindingToServerType.ToReplicationServer:
          ReplicationServerId = serverId;
          break;
      }
      // Dropping the cached content makes the next AditionalContent read rebuild it with the new
      // server names.
      AditionalContent = null;
    }
    public void UnbindFromServer(BindingToServerType bindingType)
    {
      switch (bindingType)
      {
        case BindingToServerType.ToRegular:
          ServerId = Guid.Empty;
          break;
        case BindingToServerType.ToReservedServer:
          ReservedServerId = Guid.Empty;
          break;
        case BindingToServerType.ToReplicationServer:
          ReplicationServerId = Guid.Empty;
          break;
      }
      AditionalContent = null;
    }

    private string GetServerName(Guid serverId)
    {
      // Yields null when GetServer returns no server.
      return _commonConfig.GetServer(serverId)?.Name;
    }
  }
}
